/*
 * When a Projectile-tagged collider enters this object's trigger, one random roll picks exactly
 * one of nine ore prefabs, which is spawned at this object's position with a random z rotation.
 */
using UnityEngine;

public class oreSpawn : MonoBehaviour {
public GameObject copperOre;
public GameObject silverOre;
public GameObject goldOre;
public GameObject diamondOre;
public GameObject uraniumOre;
public GameObject siliconOre;
public GameObject crystalOre;
public GameObject magnesiumOre;
public GameObject fluoriteOre;
private Random rand;
	
	public void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Projectile"){
			// Random.Range on floats includes both ends, so roll lies in 1..100; copper covers 1..40
			// (about 39 of 99), fluorite only 99..100 (about 1 of 99).
			float roll=Random.Range(1f,100f);
				// The bands do not overlap: silver spans 40–60, gold 60–72, diamond 72–81, uranium
				// 81–89, silicon 89–94, crystal 94–97 and magnesium 97–99.
				if (roll<=40){
					Instantiate(copperOre,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				}
				if (roll<=60&&roll>40){
					Instantiate(silverOre,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				}
				if (roll<=72&&roll>60){
					Instantiate(goldOre,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				}
				if (roll<=81&&roll>72){
					Instantiate(diamondOre,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				}
				if (roll<=89&&roll>81){
					Instantiate(uraniumOre,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				}
				if (roll<=94&&roll>89){
					Instantiate(siliconOre,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				}
				if (roll<=97&&roll>94){
					Instantiate(crystalOre,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				}
				if (roll<=99&&roll>97){
					Instantiate(magnesiumOre,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				}
				// The roll never exceeds 100, so this upper bound only closes the last band.
				if (roll<=100&&roll>99){
					Instantiate(fluoriteOre,transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				}
			}
	}
}
