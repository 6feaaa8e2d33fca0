/*
 * Runs xUnit tests against the level that mainLevel builds. The tests drive it through Click,
 * Hold, Run and Hit, or call script methods directly. xUnit creates a new instance for each test,
 * so the constructor reloads the level before every test. Spawned objects are checked by name,
 * tag, count, position and z angle.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static mainLevel;

// One class: the scripts share static state, so the tests run one at a time.
public class GameTests {
	public GameTests(){
		Load();
	}

	/// <summary>
	/// Equips energy and fires for one frame. Single requires that exactly one new object, the
	/// shot, appears.
	/// </summary>
	static GameObject Fire(){
		Click("energyItem");
		return Hold("Fire",dt).Single();
	}

	/// <summary>
	/// Uses the stub's == on Vector3, which treats positions within 1e-5 of each other as equal.
	/// </summary>
	static bool At(string name, GameObject g) => g.transform.position==GameObject.Find(name).transform.position;

	[Fact]
	public void EquipMovesItemToMarkerAndBackToFirstOpenSlot(){
		var item=GameObject.Find("energyItem");
		Assert.Equal(new[]{0,0,0,1,0,1,0,0},itemStorage.itemArray);
		Click("energyItem");
		Assert.True(itemStorage.energyEquip==1 && itemStorage.itemArray[3]==0 && At("energyEquip",item));
		Click("energyItem");
		// Slot 0 is the first empty slot once the item leaves slot 3.
		Assert.True(itemStorage.energyEquip==0 && itemStorage.itemArray[0]==1 && At("slot0",item));
	}

	[Fact]
	public void FireShootsOncePerFireRateWhileEquipped(){
		Click("energyItem");
		// 3 s is 24 frames. With FireRate 1, three energy shots are expected.
		Assert.Equal(3,Hold("Fire",3).Count(g => g.name=="pistolShot"));
		Click("energyItem");
		Assert.DoesNotContain(Hold("Fire",3),g => g.tag=="Projectile");
	}

	[Fact]
	public void ShotFliesAlongFacingThrowsDustAndSparksThenExpires(){
		var shot=Fire();
		Run(0.5f);
		// The ship faces left and sits at the origin, so after 0.5 s only x has changed, by the
		// combined speed times 0.5.
		Assert.True(shot.transform.position==new Vector3(-(Player.Speed+shot.GetComponent<projectileMovement>().Speed)*0.5f,0));
		var thrown=Run(1);
		Assert.Equal(11,thrown.Count(g => g.name=="spark"));
		Assert.Equal(51,thrown.Count(g => g.name=="dust"));
		// The bounds are widened by 0.01 so that float rounding at 65 and 115 still passes.
		Assert.All(thrown.Where(g => g.name=="dust"),g => Assert.InRange(g.transform.eulerAngles.z,64.99f,115.01f));
		// Frame removes an object once game time reaches the time Destroy set.
		Assert.DoesNotContain(shot,GameObject.level);
	}

	[Fact]
	public void EachHitKnocksOutOneOreAtTheRock(){
		var shot=Fire();
		var rock=GameObject.Find("rock");
		// Calling Hit directly bypasses Run's once-per-shot set, so the same shot can hit 100
		// times.
		for (int i=0; i<100; i++) Hit(shot,rock);
		var ores=GameObject.level.Where(g => g.name.EndsWith("Ore"));
		Assert.Equal(100,ores.Count());
		Assert.All(ores,g => Assert.True(At("rock",g)));
	}

	[Fact]
	public void RestartRebuildsLevelAndStartsStorageOver(){
		var item=GameObject.Find("energyItem");
		Click("energyItem");
		Hold("Restart",dt);
		Run(dt);
		Assert.NotSame(item,GameObject.Find("energyItem"));
		Assert.Equal(new[]{0,0,0,1,0,1,0,0},itemStorage.itemArray);
		Assert.Equal(0,itemStorage.energyEquip);
	}

	[Fact]
	public void OpenSlotGivesFirstEmptySlotAndZeroWhenFull(){
		var storage=GameObject.Find("bottomGUI").GetComponent<itemStorage>();
		for (int i=0; i<3; i++) storage.setArray1(i);
		// Slots 0–2 are marked here and slot 3 already holds an item, so 4 is the first empty
		// slot.
		Assert.Equal(4,storage.openSlot());
		for (int i=0; i<itemStorage.itemArray.Length; i++) storage.setArray1(i);
		// With all eight slots taken, 0 is expected.
		Assert.Equal(0,storage.openSlot());
	}

	[Fact]
	public void SecondItemOfATagCantBeEquippedWhileOneIs(){
		// Instantiate adds the copy to the level and shares the original's field values, storage
		// array included. Run(dt) then starts it.
		var second=GameObject.Instantiate(GameObject.Find("energyItem"),GameObject.Find("slot7").transform.position,Quaternion.Euler(0,0,0));
		Run(dt);
		// Find returns the earliest-created object with this name, which is the original, not the
		// copy.
		Click("energyItem");
		second.GetComponent<weaponEquip>().OnMouseDown();
		Assert.True(itemStorage.itemArray[7]==1 && At("slot7",second));
	}

	[Fact]
	public void MissileFiresHalfAsOftenAsEnergy(){
		GameObject.Find("missileMount").GetComponent<projectileSpawn>().Split=0;
		Click("energyItem");
		Click("missileItem");
		var shots=Hold("Fire",4);
		// Comparing the two counts as a tuple lets one assert report both.
		Assert.Equal((4,2),(shots.Count(g => g.name=="pistolShot"),shots.Count(g => g.name=="missile")));
	}

	[Theory]
	[InlineData(1,new[]{80,100})]
	[InlineData(2,new[]{80,90,100})]
	[InlineData(4,new[]{70,80,90,100,110})]
	[InlineData(3,new int[0])]
	public void SplitFansVolleyBySpread(int split, int[] angles){
		var mount=GameObject.Find("missileMount").GetComponent<projectileSpawn>();
		mount.Split=split;
		int before=GameObject.level.Count;
		mount.SplitSpawn();
		// Skip(before) works because the level appends new objects in creation order. The angles
		// are sorted because spawn order is not checked, and rounded to absorb float error.
		Assert.Equal(angles,GameObject.level.Skip(before).Select(g => (int)System.MathF.Round(g.transform.eulerAngles.z)).OrderBy(a => a));
	}

	[Fact]
	public void TriggerOfAnotherTagSpawnsNothing(){
		var shot=Fire();
		var rock=GameObject.Find("rock");
		int before=GameObject.level.Count;
		// Each trigger is given its own object's collider, so neither sees the other's tag.
		rock.GetComponent<oreSpawn>().OnTriggerEnter2D(rock.GetComponent<Collider2D>());
		shot.GetComponent<projectileMovement>().OnTriggerEnter2D(shot.GetComponent<Collider2D>());
		Assert.Equal(before,GameObject.level.Count);
	}
}
