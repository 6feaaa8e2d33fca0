/*
 * Moves a shot along its local up axis, removes it after Life seconds, and scatters dust and
 * particles when it touches a Destructible object.
 */
using UnityEngine;

public class projectileMovement : MonoBehaviour {
public GameObject PlayerObject;
public GameObject weaponDust;
public GameObject weaponParticle;
public int Speed=2;
public int Life=1;
private Random rand;


	public void Start(){
		if (Life>0) Destroy(this.gameObject,Life);
	}

	public void Update () {
		// The shot's own Speed is added to the static Player.Speed.
		transform.Translate(Vector3.up * (Player.Speed+Speed)* Time.deltaTime);
	}

	public void OnTriggerEnter2D(Collider2D other){
		int maxDust=50;
		int maxPart=10;
		if (other.gameObject.tag=="Destructible"){
			// Both counters run down to 0 inclusive, so 51 dust pieces within 25 degrees of the
			// heading and 11 particles spawn.
			while (maxDust >=0){
				Instantiate(weaponDust,transform.position,Quaternion.Euler(0,0,transform.eulerAngles.z+Random.Range(-25f,25f)));
				maxDust-=1;
			}
			while (maxPart >=0){
				Instantiate(weaponParticle,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				maxPart-=1;
			}
		}
	}
}
