// The start: does the Unity engine's part for "mainLevel": builds its objects, runs frames, holds buttons, delivers clicks and hits.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class mainLevel {
/// <summary>
/// 0.125 is exact in binary, so the frame clock in Run adds up with no drift: Run(1) runs exactly 8
/// frames and Run(0.5f) runs 4.
/// </summary>
public const float dt=0.125f; //one frame
/// <summary>
/// Shots already delivered to the rock. Run adds a shot here the first time it comes within reach,
/// so each shot hits at most once.
/// </summary>
static HashSet<GameObject> hit=new HashSet<GameObject>();

// The level as its scene holds it; prefabs are blank objects.
public static void Build(){
	var ship=new GameObject("PlayerObject");
	// The stub's Quaternion*Vector3 turns local up (0,1) by 90° into (-1,0), so a ship left at the
	// origin points along -x toward the rock at (-2,0).
	ship.transform.rotation=Quaternion.Euler(0,0,90); //faces left, toward the rock
	var gui=new GameObject("bottomGUI");
	gui.AddComponent<itemStorage>();
	var slots=new GameObject[8];
	// The eight slots lie in a row at x = 0..7, y = -4, so slot3 is at (3,-4) and slot5 is at
	// (5,-4).
	for (int i=0; i<slots.Length; i++) slots[i]=Place(new GameObject("slot"+i),i,-4);
	Place(new GameObject("energyEquip"),-2,-5);
	Place(new GameObject("missileEquip"),-1,-5);
	// The items start on slots 3 and 5, which matches the {0,0,0,1,0,1,0,0} storage the tests
	// expect after loading.
	Item("energyItem","Energy",slots[3],slots,gui);
	Item("missileItem","Missile",slots[5],slots,gui);
	// These are prefabs, kept out of the level. Both mounts get this same array, so each can reach
	// either shot.
	var weapons=new[]{Shot("pistolShot"),Shot("missile")};
	Mount("energyMount","Energy",ship,weapons);
	var missiles=Mount("missileMount","Missile",ship,weapons);
	missiles.Split=2;
	missiles.Spread=5;
	// The rock is 2 units left of the ship, along the line its shots fly.
	var rock=Place(new GameObject("rock"){tag="Destructible"},-2,0);
	var ores=rock.AddComponent<oreSpawn>();
	// Reflection fills each public field of oreSpawn with a blank prefab named after that field,
	// so none is left null, whatever fields the class declares.
	foreach (var f in typeof(oreSpawn).GetFields()) f.SetValue(ores,new GameObject(f.Name,true));
	rock.AddComponent<Collider2D>();
	new GameObject("restart").AddComponent<restartLevel>();
}

static GameObject Place(GameObject g, float x, float y){
	g.transform.position=new Vector3(x,y);
	return g;
}

static void Item(string name, string tag, GameObject slot, GameObject[] slots, GameObject gui){
	var item=new GameObject(name){tag=tag};
	item.transform.position=slot.transform.position;
	var equip=item.AddComponent<weaponEquip>();
	equip.storage=slots;
	equip.bottomGUI=gui;
}

static GameObject Shot(string name){
	// Run finds live shots by this tag. Instantiate copies the tag to every shot spawned from this
	// prefab.
	var shot=new GameObject(name,true){tag="Projectile"};
	var move=shot.AddComponent<projectileMovement>();
	move.weaponDust=new GameObject("dust",true);
	move.weaponParticle=new GameObject("spark",true);
	shot.AddComponent<Collider2D>();
	return shot;
}

static projectileSpawn Mount(string name, string tag, GameObject ship, GameObject[] weapons){
	var mount=new GameObject(name){tag=tag}.AddComponent<projectileSpawn>();
	mount.PlayerObject=ship;
	mount.weaponArray=weapons;
	return mount;
}

// Loads the level with no button held and runs its first frame.
public static void Load(){
	// LoadLevel clears the level and then calls this builder, so each load or reload builds fresh
	// objects.
	Application.levels["mainLevel"]=Build;
	// Clears any button still held from an earlier run, so it cannot fire into the new level.
	Input.held.Clear();
	Application.LoadLevel("mainLevel");
	// The first frame calls Start on every behaviour that Build created.
	Run(dt);
}

// Runs frames; a shot that comes within reach of the rock hits it once, as physics would. Returns what appeared.
public static List<GameObject> Run(float seconds){
	// Objects that already exist count as seen, so seen.Add below lists only new ones, each once,
	// in creation order. An object that appears and expires within one frame is never listed.
	var seen=new HashSet<GameObject>(GameObject.level);
	var spawned=new List<GameObject>();
	for (float t=0; t<seconds; t+=dt){
		Application.Frame(dt);
		// The rock is looked up again each frame because a reload replaces it with a new object.
		var rock=GameObject.Find("rock");
		// ToList copies the matches before Hit runs, because Hit can add objects to the level.
		// hit.Add is evaluated last, so a shot is recorded only once it is within 0.6 of the rock.
		// A shot moving left from x = 0 first qualifies once x drops below -1.4.
		foreach (var shot in GameObject.level.Where(g => g.tag=="Projectile" && Vector3.Distance(g.transform.position,rock.transform.position)<0.6f && hit.Add(g)).ToList()) Hit(shot,rock);
		spawned.AddRange(GameObject.level.Where(seen.Add));
	}
	return spawned;
}

public static List<GameObject> Hold(string button, float seconds){
	Input.held.Add(button);
	var spawned=Run(seconds);
	Input.held.Remove(button);
	return spawned;
}

public static void Hit(GameObject shot, GameObject rock){
	// The rock's trigger runs first and then the shot's, each given the other object's collider,
	// in the order a physics engine would deliver them.
	rock.GetComponent<oreSpawn>().OnTriggerEnter2D(shot.GetComponent<Collider2D>());
	shot.GetComponent<projectileMovement>().OnTriggerEnter2D(rock.GetComponent<Collider2D>());
}

public static void Click(string item){
	GameObject.Find(item).GetComponent<weaponEquip>().OnMouseDown();
}

static string Storage() => string.Join(" ",itemStorage.itemArray);
static Vector3 At(string name) => GameObject.Find(name).transform.position;
static IEnumerable<GameObject> Named(List<GameObject> list, string name) => list.Where(g => g.name==name);
static string Angles(IEnumerable<GameObject> list) => string.Join(" ",list.Select(g => g.transform.eulerAngles.z.ToString("0.#")));

public static void Main(){
	Load();
	Console.WriteLine($"storage at start: {Storage()}");
	Click("energyItem");
	Console.WriteLine($"energy clicked: flag {itemStorage.energyEquip}, storage {Storage()}, item at {At("energyItem")}, marker at {At("energyEquip")}");
	// Single throws unless exactly one new object appears in that one frame.
	var shot=Hold("Fire",dt).Single();
	Run(0.5f);
	Console.WriteLine($"shot at {Angles(new[]{shot})}°, speed {Player.Speed+shot.GetComponent<projectileMovement>().Speed}: at {shot.transform.position} after 0.5 s");
	var thrown=Run(1);
	var dust=Named(thrown,"dust").Select(g => g.transform.eulerAngles.z);
	Console.WriteLine($"hit the rock: {dust.Count()} dust at {dust.Min():0.#}..{dust.Max():0.#}°, {Named(thrown,"spark").Count()} sparks, ore: {thrown.Single(g => g.name.EndsWith("Ore")).name}; shot gone after Life: {!GameObject.level.Contains(shot)}");
	Console.WriteLine($"Fire held 3 s: {Named(Hold("Fire",3),"pistolShot").Count()} energy shots");
	Click("missileItem");
	var both=Hold("Fire",4);
	Console.WriteLine($"missile equipped, Fire held 4 s: {Named(both,"pistolShot").Count()} energy shots, missiles at {Angles(Named(both,"missile"))}°");
	Click("energyItem");
	Console.WriteLine($"energy clicked again: flag {itemStorage.energyEquip}, item at {At("energyItem")} = slot0 {At("slot0")}, storage {Storage()}");
	Click("missileItem");
	Console.WriteLine($"nothing equipped, Fire held 2 s: {Hold("Fire",2).Count(g => g.tag=="Projectile")} shots");
	Click("energyItem");
	// If the reload happens inside Update, the new behaviours were not in that frame's list. The
	// extra Run(dt) is what calls their Start.
	Hold("Restart",dt);
	Run(dt);
	Console.WriteLine($"energy equipped, Restart held: storage {Storage()}, flags {itemStorage.energyEquip} {itemStorage.missileEquip}");
}
}
