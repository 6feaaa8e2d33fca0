/*
 * Fires the energy or missile weapon, chosen by this object's tag, while Fire is held, limited by
 * a cooldown and by the equip flags in itemStorage; Split and Spread set how many shots leave and
 * at which angles.
 */
using UnityEngine;

public class projectileSpawn : MonoBehaviour {
public GameObject PlayerObject;
public GameObject bottomGUI;
public GameObject[] weaponArray=new GameObject[2];
enum playerWeapons{Pistol,Missile};

private GameObject Weapon;
private int FireRate;
public int Split;
public int Spread;
private float nextFire;

private int state;

public void Start (){
	if (this.gameObject.tag=="Energy") {
		Weapon=weaponArray[(int)playerWeapons.Pistol];
		FireRate=Player.FireRate;
		state=1;
	}
	if (this.gameObject.tag=="Missile"){
		Weapon=weaponArray[(int)playerWeapons.Missile];
		// Missiles wait twice as long, so a Player.FireRate of 1 gives one missile every 2
		// seconds.
		FireRate=Player.FireRate*2;
		state=2;
	}
}
public void Update () {
	// FireRate is in whole seconds.
	if (Input.GetButton("Fire") && nextFire < Time.time) {
		// The cooldown restarts even when the weapon is not equipped.
		nextFire=Time.time+FireRate;
		if((itemStorage.energyEquip==1 && state==1)|| (itemStorage.missileEquip==1 && state==2)){
			if (Split==0) Spawn();
			else SplitSpawn();
		}
	}
}

public void Spawn(){
	Instantiate(Weapon,transform.position,PlayerObject.transform.rotation);
}

/// <summary>
/// Angles are Spread doubled, with 360-x meaning -x; with Spread 5, Split 1 gives +10 and -10
/// degrees, Split 2 adds a straight shot, Split 4 gives 0, ±10 and ±20, and other values fire
/// nothing.
/// </summary>
public void SplitSpawn(){
	Quaternion SpawnRotation = PlayerObject.transform.rotation;

	if (Split==1){
		SpawnRotation *= Quaternion.Euler(0,0,2*Spread);
		Instantiate(Weapon,transform.position,SpawnRotation);
		// Resetting to the player's rotation measures the next offset from centre, not from the
		// previous shot.
		SpawnRotation =  PlayerObject.transform.rotation;
		SpawnRotation *= Quaternion.Euler(0,0,360-(2*Spread));
		Instantiate(Weapon,transform.position,SpawnRotation);
		}

	if (Split==2){
		Instantiate(Weapon,transform.position,SpawnRotation);
		SpawnRotation *= Quaternion.Euler(0,0,2*Spread);
		Instantiate(Weapon,transform.position,SpawnRotation);
		SpawnRotation =  PlayerObject.transform.rotation;
		SpawnRotation *=  Quaternion.Euler(0,0,360-(2*Spread));
		Instantiate(Weapon,transform.position,SpawnRotation);
		}

	if (Split==4){
		Instantiate(Weapon,transform.position,SpawnRotation);
		SpawnRotation *=  Quaternion.Euler(0,0,2*Spread);
		Instantiate(Weapon,transform.position,SpawnRotation);
		SpawnRotation =  PlayerObject.transform.rotation;               
		SpawnRotation *= Quaternion.Euler(0,0,4*Spread);
		Instantiate(Weapon,transform.position,SpawnRotation);
		SpawnRotation =  PlayerObject.transform.rotation;        		
		SpawnRotation *= Quaternion.Euler(0,0,360-(2*Spread));
		Instantiate(Weapon,transform.position,SpawnRotation);
		SpawnRotation =  PlayerObject.transform.rotation;               
		SpawnRotation *= Quaternion.Euler(0,0,360-(4*Spread));
		Instantiate(Weapon,transform.position,SpawnRotation);
	}
}
}
