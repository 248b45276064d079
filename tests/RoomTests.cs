/*
 * Plays each puzzle through host taps: the box and number locks, the lever panel, the sink, the
 * ruler and the drivers, the drawer, the exit door, scenery toggles, wrong combinations, items
 * used without selection, and a continued game. The checks read the saved ITEM and HAVING strings,
 * the flags and the sprite names.
 */
using UnityEngine;
using Xunit;

public class RoomTests : SceneTest
{
	/// <summary>
	/// The position of a digit in the combination is the dial index, and its value is the number of
	/// taps: "635" taps dial 0 six times, dial 1 three times and dial 2 five times. A '0' taps
	/// nothing, so "534120" leaves the last dial at its start.
	/// </summary>
	private static void Dial(string type, string combination)
	{
		for (int dial = 0; dial < combination.Length; ++dial)
		{
			for (int press = 0; press < combination[dial] - '0'; ++press) Tap(type + " PushBtn " + dial);
		}
	}

	[Fact]
	public void BoxLockOpensOn534120AndGivesTheSoap()
	{
		GameMgr mgr = Play();
		C000Mgr box = Find<C000Mgr>();
		// The box lock is reached by walking from wall 1 to view 11, then 101, then 1001.
		Tap("GameMgr PushRoomBtn 11");
		Tap("C00Mgr PushRoomBtn 101");
		Tap("C000Mgr PushRoomBtn 1001");

		Dial("C0000Mgr", "534120");

		Assert.Equal(1, PlayerPrefs.GetInt("BOX1", 0));
		// Once the combination is right, the test expects the box to be open and play to be back
		// at view 101.
		Assert.Equal(101, mgr.road);
		Assert.Equal("C000 box 1", box.image.sprite.name);
		Assert.True(Shown(box.eventBtn));
		Tap("C000Mgr pushEvent 0");
		Assert.Equal("item soap", mgr.havingImageList[0].sprite.name);
		Assert.Equal("C000 box 2", box.image.sprite.name);
		// A second take leaves HAVING with the soap only once.
		Tap("C000Mgr pushEvent 0");
		Assert.Equal("soap,,,,", PlayerPrefs.GetString("HAVING", ""));
	}

	[Fact]
	public void LeverPanelTakesBothDriversThenTheRightPulls()
	{
		// Both drivers are held (value 1 at indexes 4 and 5) in slots 0 and 1.
		GameMgr mgr = Play("0,0,0,0,1,1,0,0", "driver1,driver2,,,");
		C02Mgr panel = Find<C02Mgr>();

		Tap("GameMgr PushItemBtn 0");
		Tap("C02Mgr PushBtn 0");
		Assert.Equal("C02 room 1", panel.roomImage.sprite.name);
		Assert.False(Shown(mgr.havingImageList[0]));
		Tap("GameMgr PushItemBtn 1");
		Tap("C02Mgr PushBtn 1");
		Assert.Equal("C02 room 3", panel.roomImage.sprite.name);
		Assert.Equal("0,0,0,0,2,2,0,0", PlayerPrefs.GetString("ITEM", ""));
		// Each '1' taps lever 0 and each '2' taps lever 1, so the pulls are 0,1,1,0,0,1. The wrong
		// sequence at 1208 differs only in its last pull.
		foreach (char pull in "122112") Tap("C02Mgr PushBtn " + (pull - '1'));
		Assert.Equal("C02 room 4", panel.roomImage.sprite.name);
		Assert.True(panel.jyagutiBtn.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("C02", 0));
		Tap("C02Mgr PushEventBtn 0");
		Assert.Equal("item jyaguti", mgr.havingImageList[0].sprite.name);
	}

	[Fact]
	public void SinkTakesTheFaucetPartThenSoapUnderWaterGivesKey1()
	{
		// The faucet part and the soap are held (indexes 2 and 6), and water is not yet running.
		GameMgr mgr = Play("0,0,1,0,0,0,1,0", "jyaguti,soap,,,");
		C10Mgr sink = Find<C10Mgr>();
		Tap("GameMgr PushRootBtn 1");
		Tap("GameMgr PushRoomBtn 21");

		Tap("GameMgr PushItemBtn 0");
		Tap("C10Mgr pushEvent 0");
		Assert.True(Shown(sink.jyaguti1));
		Tap("C10Mgr pushEvent 0");
		Assert.True(Shown(sink.jyaguti2));
		Tap("GameMgr PushItemBtn 1");
		Tap("C10Mgr pushEvent 1");
		Assert.Equal("soap wear 1", mgr.havingImageList[1].sprite.name);
		// Three washes use up the soap, and key1 becomes held in slot 0.
		Tap("C10Mgr pushEvent 1");
		Tap("C10Mgr pushEvent 1");
		Assert.Equal("1,0,2,0,0,0,2,0", PlayerPrefs.GetString("ITEM", ""));
		Assert.Equal("key1,,,,", PlayerPrefs.GetString("HAVING", ""));
		Assert.False(Shown(sink.waterBtn));
	}

	[Fact]
	public void NumberLockOpensOn635AndTheBinIsUsed()
	{
		GameMgr mgr = Play();
		C122Mgr numberLock = Find<C122Mgr>();

		Dial("C122Mgr", "635");
		Assert.Equal(1, PlayerPrefs.GetInt("NUMBER", 0));
		Assert.False(numberLock.btnList[0].gameObject.activeSelf);
		Assert.True(numberLock.binImage.gameObject.activeSelf);
		Tap("C122Mgr PushEventBtn 0");
		Assert.Equal("item bin", mgr.havingImageList[0].sprite.name);
		Assert.False(numberLock.binImage.gameObject.activeSelf);
		Tap("GameMgr PushItemBtn 0");
		Tap("C21Mgr pushEvent 0");
		Assert.Equal("0,0,0,2,0,0,0,0", PlayerPrefs.GetString("ITEM", ""));
		Assert.False(Shown(mgr.havingImageList[0]));
		// Using the bin leaves its spot fully transparent rather than inactive.
		Assert.Equal(0f, Find<C21Mgr>().roomImage.color.a);
	}

	[Fact]
	public void RulerAndDriver1AreTakenAndTheRulerGivesKey2()
	{
		GameMgr mgr = Play();
		C23Mgr room = Find<C23Mgr>();

		// Event 0 takes the ruler, event 1 reveals driver1 (room sprite 1), and event 2 takes it
		// (room sprite 2).
		Tap("C23Mgr pushEvent 0");
		Assert.False(room.rulerImage.gameObject.activeSelf);
		Tap("C23Mgr pushEvent 1");
		Assert.Equal("C23 room 1", room.roomImage.sprite.name);
		Assert.True(room.driverBtn.gameObject.activeSelf);
		Tap("C23Mgr pushEvent 2");
		Assert.Equal("C23 room 2", room.roomImage.sprite.name);
		Tap("GameMgr PushItemBtn 0");
		Tap("C221Mgr pushEvent 0");
		// Key2 (index 1) is now held and the ruler (index 7) is used.
		Assert.Equal("0,1,0,0,1,0,0,2", PlayerPrefs.GetString("ITEM", ""));
		Assert.Equal("key2,driver1,,,", PlayerPrefs.GetString("HAVING", ""));
		Assert.False(mgr.room2KeyImg.gameObject.activeSelf);
	}

	[Fact]
	public void Key2OpensTheDrawerAndDriver2IsTaken()
	{
		Play("0,1,0,0,0,0,0,2", "key2,,,,");
		C002Mgr drawer = Find<C002Mgr>();

		Tap("GameMgr PushItemBtn 0");
		Tap("C002Mgr pushEvent 0");
		Assert.Equal("C002 drawer 1", drawer.roomImage.sprite.name);
		Assert.True(drawer.driverBtn.gameObject.activeSelf);
		Tap("C002Mgr pushEvent 1");
		Assert.Equal("0,2,0,0,0,1,0,2", PlayerPrefs.GetString("ITEM", ""));
		Assert.Equal("driver2,,,,", PlayerPrefs.GetString("HAVING", ""));
		Assert.False(drawer.itemImage.gameObject.activeSelf);
	}

	[Fact]
	public void ExitDoorOpensWithKey1AndLeadsToTheEnding()
	{
		// Every item except key1 is used, and key1 is held in slot 0.
		GameMgr mgr = Play("1,2,2,2,2,2,2,2", "key1,,,,");
		C04Mgr door = Find<C04Mgr>();

		// With nothing selected, the door plays its locked sound and the keyhole stays.
		Tap("C04Mgr pushEvent 0");
		Assert.Contains("Sound: SE door locked", output.ToString());
		Assert.True(door.keyBtn.gameObject.activeSelf);
		Tap("GameMgr PushItemBtn 0");
		Tap("C04Mgr pushEvent 0");
		Assert.Equal("C04 door open", door.doorImage.sprite.name);
		Assert.True(door.finishBtn.gameObject.activeSelf);
		Tap("C04Mgr pushFinish");
		// Within the tap's two seconds, the fade reaches full alpha and the ending scene loads.
		Assert.Equal(1f, mgr.fadeImage.color.a);
		Assert.NotNull(Find<EndingMgr>());
	}

	[Fact]
	public void SceneryTogglesTheHangerCurtainAndOverlays()
	{
		GameMgr mgr = Play();
		C30Mgr bedroom = Find<C30Mgr>();
		C20Mgr c20 = Find<C20Mgr>();

		// Before the hanger flag is set, the curtain leaves the room at sprite 0. Afterwards,
		// event 1 gives sprite 2 and event 2 gives sprite 1.
		Tap("C30Mgr pushEvent 1");
		Assert.Equal("C30 room 0", bedroom.roomImage.sprite.name);
		Tap("C30Mgr pushEvent 0");
		Assert.Equal(1, PlayerPrefs.GetInt("HANGER", 0));
		Tap("C30Mgr pushEvent 1");
		Assert.Equal("C30 room 2", bedroom.roomImage.sprite.name);
		Tap("C30Mgr pushEvent 2");
		Assert.Equal("C30 room 1", bedroom.roomImage.sprite.name);
		Tap("C20Mgr changeImage1");
		Assert.Equal("C20 1", c20.image.sprite.name);
		Assert.True(c20.change2Btn.gameObject.activeSelf);
		Tap("C20Mgr changeImage2");
		Assert.Equal("C20 0", c20.image.sprite.name);
		Tap("GameMgr PushRootBtn 3");
		Tap("GameMgr PushRoomBtn 41");
		Tap("C30Mgr changeImage");
		Assert.True(Shown(bedroom.bedImage));
		Tap("C30Mgr changeImage");
		Assert.False(Shown(bedroom.bedImage));
		Tap("GameMgr PushRoomBtn 42");
		Tap("C31Mgr changeImage");
		Assert.True(Shown(Find<C31Mgr>().image));
		Tap("GameMgr PushRootBtn 2");
		Tap("GameMgr PushRootBtn 3");
		Tap("GameMgr PushRoomBtn 23");
		Tap("C12Mgr changeImage");
		Tap("C12Mgr changeImage");
		Assert.False(Shown(Find<C12Mgr>().image));
	}

	[Fact]
	public void WrongCombinationsDoNotOpen()
	{
		// Both drivers are used, so the panel is in its lever stage; each lock below gets one
		// wrong or missing step.
		Play("0,0,0,0,2,2,0,0");
		C02Mgr panel = Find<C02Mgr>();

		Dial("C0000Mgr", "5");
		Dial("C122Mgr", "63");
		foreach (char pull in "122111") Tap("C02Mgr PushBtn " + (pull - '1'));

		Assert.Equal(0, PlayerPrefs.GetInt("BOX1", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("NUMBER", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("C02", 0));
		Assert.True(panel.leftBtn.gameObject.activeSelf);
		Assert.False(panel.jyagutiBtn.gameObject.activeSelf);
	}

	[Fact]
	public void ItemsWorkOnlyWhenSelected()
	{
		GameMgr mgr = Play("0,0,1,0,1,0,1,1", "jyaguti,driver1,soap,ruler,");
		Tap("GameMgr PushRootBtn 1");
		Tap("GameMgr PushRoomBtn 21");

		// Only the faucet part, selected and used at the sink, changes ITEM. The untargeted tap,
		// the ruler on the panel and the slot-2 item under dry water all leave the game as it was.
		Tap("C10Mgr pushEvent 0");
		Tap("GameMgr PushItemBtn 3");
		Tap("C02Mgr PushBtn 0");
		Tap("GameMgr PushItemBtn 0");
		Tap("C10Mgr pushEvent 0");
		Tap("GameMgr PushItemBtn 2");
		Tap("C10Mgr pushEvent 1");

		Assert.Equal("0,0,2,0,1,0,1,1", PlayerPrefs.GetString("ITEM", ""));
		Assert.Equal("item soap", mgr.havingImageList[2].sprite.name);
	}

	[Fact]
	public void ContinueRestoresTheOpenBoxSoapAndTheSolvedPanel()
	{
		// Flags saved before Play make the restore open the box with its soap and show the panel
		// already solved.
		PlayerPrefs.SetInt("BOX1", 1);
		PlayerPrefs.SetInt("C02", 1);
		GameMgr mgr = Play("0,0,0,0,2,2,0,0");
		C02Mgr panel = Find<C02Mgr>();

		Assert.Equal("C02 room 4", panel.roomImage.sprite.name);
		Assert.True(panel.jyagutiBtn.gameObject.activeSelf);
		Tap("C000Mgr pushEvent 0");
		Tap("C02Mgr PushEventBtn 0");
		Assert.Equal("soap,jyaguti,,,", PlayerPrefs.GetString("HAVING", ""));
	}
}
