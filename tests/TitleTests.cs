/*
 * Drives the title scene through the player harness: each test loads TitleScene, taps TitleMgr
 * buttons by index, then checks saved PlayerPrefs, UI visibility and alpha, or the ad calls logged
 * to the captured console.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TitleTests : SceneTest
{
	[Fact]
	public void NewGameClearsTheSaveAndFadesInTheIntro()
	{
		// SOUND and BOX1 are preset so the asserts can show that button 0 clears BOX1 but keeps
		// SOUND.
		PlayerPrefs.SetInt("SOUND", 1);
		PlayerPrefs.SetInt("BOX1", 1);
		Player.Load("TitleScene");
		TitleMgr title = Find<TitleMgr>();

		Tap("TitleMgr pushBtn 0");

		Assert.Equal(0, PlayerPrefs.GetInt("BOX1", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("INIT", 0));
		Assert.Equal(1f, title.loadImage.color.a);
		Assert.True(Shown(title.skipBtn));
		Assert.All(title.initText, line => Assert.True(Shown(line)));
		// The intro lines fade in one after another, so the first is part-way in while the second
		// is still at zero.
		float first = title.initText[0].color.a;
		Assert.InRange(first, 0.1f, 0.9f);
		Assert.Equal(0f, title.initText[1].color.a);
		// After 2.5 more seconds the second line has the alpha the first had before, so each line
		// follows the same fade shifted by a fixed delay.
		Engine.Run(2.5f);
		Assert.Equal(1f, title.initText[0].color.a);
		Assert.Equal(first, title.initText[1].color.a);
		Engine.Run(12.5f);
		Assert.All(title.initText, line => Assert.Equal(1f, line.color.a));
	}

	[Fact]
	public void ContinueWithASavedGameLoadsThePlayScene()
	{
		PlayerPrefs.SetInt("INIT", 1);
		PlayerPrefs.SetString("HAVING", "ruler,,,,");
		Player.Load("TitleScene");
		TitleMgr title = Find<TitleMgr>();

		Tap("TitleMgr pushBtn 1");

		Assert.Equal("Loading", title.loadText.text);
		Assert.NotNull(Find<GameMgr>());
		Assert.Equal("ruler,,,,", PlayerPrefs.GetString("HAVING", ""));
	}

	[Fact]
	public void ContinueWithoutASavedGameStartsANewOne()
	{
		Player.Load("TitleScene");
		Tap("TitleMgr pushBtn 1");

		Assert.Equal(1, PlayerPrefs.GetInt("INIT", 0));
		Assert.True(Shown(Find<TitleMgr>().skipBtn));
	}

	[Fact]
	public void SkipHidesItsButtonAndLoadsThePlayScene()
	{
		Player.Load("TitleScene");
		TitleMgr title = Find<TitleMgr>();
		Tap("TitleMgr pushBtn 0");

		Tap("TitleMgr pushBtn 2");

		Assert.False(title.skipBtn.gameObject.activeSelf);
		Assert.Equal("Loading", title.loadText.text);
		Assert.NotNull(Find<GameMgr>());
	}

	[Fact]
	public void TitleLoadsTheBannerAndFiveIconAdsThatPauseStops()
	{
		Player.Load("TitleScene");

		Assert.Contains("Ads: load banner", output.ToString());
		// Collects each icon ad's x offset from the log; five icons 128 wide give 0 to 512.
		string[] icons = Regex.Matches(output.ToString(), @"setIconAd\(\S+ 128, 128, (\d+), 0\)").Select(match => match.Groups[1].Value).ToArray();
		Assert.Equal(new[] { "0", "128", "256", "384", "512" }, icons);
		Tap("pause");
		Assert.Contains("stopIconAd", output.ToString());
		Tap("resume");
		Assert.Contains("startIconAd", output.ToString());
	}

	[Fact]
	public void NoIconAdsWhenTheSpareHeightIsNotOver90()
	{
		// Restarts at 1050 high instead of 1136, so no icon ads appear even after pause, while the
		// banner still loads.
		Player.Start(640, 1050);
		Player.Load("TitleScene");
		Tap("pause");

		Assert.DoesNotContain("IconAd", output.ToString());
		Assert.Contains("Ads: load banner", output.ToString());
	}
}
