/*
 * Checks GameMgr in the play scene: restoring a saved game and the layout, moving between walls
 * and views, taking, selecting and inspecting items, and muting sound and leaving for the title
 * from settings. Play receives the saved ITEM and HAVING strings that each test starts from.
 */
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	[Fact]
	public void StartLaysOutRestoresTheSaveAndFadesIn()
	{
		// Start sets a 640x1000 screen, and the expected mainRoot y of 68 belongs to that size.
		Player.Start(640, 1000);
		// SOUND 1 is the muted state: the settings test expects this value after muting, with no
		// sound printed afterwards, and here with the off button shown.
		PlayerPrefs.SetInt("SOUND", 1);
		GameMgr mgr = Play("0,0,0,0,1,0,0,1", "ruler,,driver1,,");

		Assert.Equal(68f, mgr.mainRoot.transform.localPosition.y);
		Assert.Equal("item ruler", mgr.havingImageList[0].sprite.name);
		Assert.False(Shown(mgr.havingImageList[1]));
		Assert.Equal("item driver1", mgr.havingImageList[2].sprite.name);
		Assert.False(Shown(Find<C23Mgr>().rulerImage));
		Assert.True(mgr.sSoundOffBtn.gameObject.activeSelf);
		Assert.False(mgr.sSoundOnBtn.gameObject.activeSelf);
		Assert.InRange(mgr.fadeImage.color.a, 0.3f, 0.4f);
		Engine.Run(1);
		Assert.False(Shown(mgr.fadeImage));
	}

	[Fact]
	public void MovingTurnsAroundTheWallsAndGoesInAndBack()
	{
		GameMgr mgr = Play();

		// From road 1, button 3 gives road 4; then button 1 twice goes 4 to 1 to 2. The two
		// buttons turn in opposite directions and wrap between roads 1 and 4.
		Tap("GameMgr PushRootBtn 3");
		Assert.Equal(4, mgr.road);
		Assert.True(Shown(mgr.rootList[3]));
		Assert.False(Shown(mgr.rootList[0]));
		Tap("GameMgr PushRootBtn 1");
		Tap("GameMgr PushRootBtn 1");
		Assert.Equal(2, mgr.road);
		Tap("GameMgr PushRoomBtn 23");
		Tap("C12Mgr PushRoomBtn 223");
		Assert.True(Shown(mgr.c00List[2]));
		Assert.False(Shown(mgr.c1List[2]));
		Assert.False(Shown(mgr.buttonL));
		// Button 2 steps back one level: from view 223 to view 23, then from view 23 to wall 2.
		Tap("GameMgr PushRootBtn 2");
		Assert.Equal(23, mgr.road);
		Assert.True(Shown(mgr.c1List[2]));
		Tap("GameMgr PushRootBtn 2");
		Assert.Equal(2, mgr.road);
		Assert.True(Shown(mgr.rootList[1]));
		Assert.True(Shown(mgr.buttonR));
		Assert.False(Shown(mgr.buttonB));
	}

	[Fact]
	public void InventoryTakesSelectsAndDetailsItems()
	{
		GameMgr mgr = Play("0,0,0,0,0,0,1,0", "soap,,,,");

		Tap("C23Mgr pushEvent 0");
		Assert.Equal("item ruler", mgr.havingImageList[1].sprite.name);
		Assert.Equal("item ruler", mgr.itemDetailSp.sprite.name);
		Assert.True(Shown(mgr.itemDetailWindow));
		Assert.Equal("soap,ruler,,,", PlayerPrefs.GetString("HAVING", ""));
		// Button 5 closes the item detail window, and button 6 closes settings.
		Tap("GameMgr PushRootBtn 5");
		Assert.False(Shown(mgr.itemDetailWindow));
		Tap("GameMgr PushItemBtn 1");
		Assert.True(Shown(mgr.selectedSp));
		Assert.Equal(-128f, mgr.selectedSp.GetComponent<RectTransform>().localPosition.x);
		Assert.False(Shown(mgr.itemDetailWindow));
		// Tapping an already selected slot opens its detail, while tapping the empty slot 3 clears
		// the selection.
		Tap("GameMgr PushItemBtn 0");
		Tap("GameMgr PushItemBtn 0");
		Assert.True(Shown(mgr.itemDetailWindow));
		Assert.Equal("soap wear 0", mgr.itemDetailSp.sprite.name);
		Tap("GameMgr PushItemBtn 3");
		Assert.False(Shown(mgr.selectedSp));
	}

	[Fact]
	public void SettingsMuteAndUnmuteAndGoBackToTheTitle()
	{
		GameMgr mgr = Play();

		Tap("GameMgr PushRootBtn 4");
		Assert.True(Shown(mgr.settingWindow));
		Tap("GameMgr PushSettingBtn 0");
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND", 0));
		Assert.True(Shown(mgr.sSoundOffBtn));
		Assert.False(Shown(mgr.sSoundOnBtn));
		// The locked door would play a sound, so it checks that muting holds.
		Tap("C04Mgr pushEvent 0");
		Assert.DoesNotContain("Sound:", output.ToString());
		Tap("GameMgr PushSettingBtn 1");
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND", 1));
		Assert.Contains("Sound: SE click", output.ToString());
		Tap("GameMgr PushRootBtn 6");
		Assert.False(Shown(mgr.settingWindow));
		Tap("GameMgr PushSettingBtn 2");
		Assert.NotNull(Find<TitleMgr>());
	}
}
