/*
 * Moves a clicked weapon icon between one of eight storage positions and an equip marker found by
 * its tag, keeping itemStorage's slot flags and energy or missile equip flags in step.
 */
using UnityEngine;

public class weaponEquip : MonoBehaviour {
public GameObject[] storage=new GameObject[8];
private GameObject equipMarker;
public GameObject bottomGUI;
public int equipped;

public void Start(){
	int found=0;

	if (this.gameObject.tag=="Energy")equipMarker=GameObject.Find("energyEquip");
	if (this.gameObject.tag=="Missile")equipMarker=GameObject.Find("missileEquip");

	for (int j=0; j<storage.Length; j++){
		// Slots are matched by exact position, and only the first match is marked filled.
		if (this.transform.position==storage[j].transform.position && found==0){
			bottomGUI.GetComponent<itemStorage>().setArray1(j);
			found=1;
		}
	}
}

public void OnMouseDown(){
	int tempEquip=0;
	int i=0;
	int found=0;
	if (this.gameObject.tag=="Energy") tempEquip=itemStorage.energyEquip;
	if (this.gameObject.tag=="Missile") tempEquip=itemStorage.missileEquip;
	if (tempEquip==0){
		for(;i<itemStorage.itemArray.Length && found==0;i++){
			if (this.transform.position==storage[i].transform.position){
				itemStorage.itemArray[i]=0;
				if (this.gameObject.tag=="Energy")bottomGUI.GetComponent<itemStorage>().setEnergyEquip(1);
				else if (this.gameObject.tag=="Missile")bottomGUI.GetComponent<itemStorage>().setMissileEquip(1);
				found=1;
			}
		}
		// This move runs even when no storage position matched.
		this.transform.position=equipMarker.transform.position;
		equipped=1;
	}
	else if(tempEquip==1 && equipped==1){
		// openSlot is called twice with nothing changing in between, so both calls name the same
		// slot.
		this.transform.position=storage[bottomGUI.GetComponent<itemStorage>().openSlot()].transform.position;
		bottomGUI.GetComponent<itemStorage>().setArray1(bottomGUI.GetComponent<itemStorage>().openSlot());
		if (this.gameObject.tag=="Energy")bottomGUI.GetComponent<itemStorage>().setEnergyEquip(0);
		else if (this.gameObject.tag=="Missile")bottomGUI.GetComponent<itemStorage>().setMissileEquip(0);
		equipped=0;
	}
}
}
