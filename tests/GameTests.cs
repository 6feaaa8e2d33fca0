using UnityEngine;
using Xunit;

// One class: the scripts share static state, so the tests run one at a time.
public class GameTests {
	[Fact]
	public void OpenSlotGivesFirstEmptySlotAndZeroWhenFull(){
		var storage=new GameObject("bottomGUI").AddComponent<itemStorage>();
		storage.Start();
		storage.setArray1(0);
		storage.setArray1(1);
		storage.setArray1(3);
		Assert.Equal(2,storage.openSlot());
		for (int i=0; i<8; i++) storage.setArray1(i);
		Assert.Equal(0,storage.openSlot());
	}
}
