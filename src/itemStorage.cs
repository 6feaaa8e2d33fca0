/*
 * Holds static flags, shared by all instances, for which of eight storage slots are filled and
 * whether energy or missile weapons are equipped; weapon icons set them and the firing code reads
 * them.
 */
using UnityEngine;

public class itemStorage : MonoBehaviour {
public static int[] itemArray=new int[8]; //1=filled storage slots, 0=empty storage slots

public static int energyEquip; //guis for weapons
public static int missileEquip;

public void Start(){
	energyEquip=0;
	missileEquip=0;
	for(int i=0; i<itemArray.Length; i++){
		itemArray[i]=0;
	}
}

public void setArray1(int arrayLocation){
	itemArray[arrayLocation]=1;
}

public void setArray0(int arrayLocation){
	itemArray[arrayLocation]=0;
}

public void setEnergyEquip(int value){
	energyEquip=value;
}

public void setMissileEquip(int value){
	missileEquip=value;
}

/// <summary>
/// Returns the index of the first slot holding 0; when all eight are filled it also returns 0.
/// </summary>
public int openSlot(){
	int i=0;
	int result=0;
	int found=0;
	for(; i<itemArray.Length && found==0; i++){
		if (itemArray[i]==0){
			result=i;
			found=1;
		}
	}
	return result;
}
}
