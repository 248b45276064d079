/*
 * Plays the ending scene through the host: the seven lines fade in one after another, the key
 * sound plays and the buttons appear, and each of the four buttons opens its page, the title or
 * the ad.
 */
using UnityEngine;
using Xunit;

public class EndingTests : SceneTest
{
	[Fact]
	public void EndingFadesInTheLinesThenTheKeyAndTheButtons()
	{
		Player.Load("EndingScene");
		EndingMgr ending = Find<EndingMgr>();

		Assert.Contains("Ads: load interstitial", output.ToString());
		// Player.Load has already run one second, so the first line is midway through its fade and
		// the second has not begun.
		Assert.InRange(ending.endText[0].color.a, 0.1f, 0.9f);
		Assert.Equal(0f, ending.endText[1].color.a);
		// 1 + 13.5 = 14.5 s in, the last line is still hidden. At 15 s the key sound has played
		// and every line is opaque, and at 15.5 s the buttons are shown.
		Engine.Run(13.5f);
		Assert.False(Shown(ending.endText[6]));
		Assert.DoesNotContain("Sound: SE key", output.ToString());
		Engine.Run(0.5f);
		Assert.Contains("Sound: SE key", output.ToString());
		Assert.True(Shown(ending.endText[6]));
		Assert.All(ending.endText, line => Assert.Equal(1f, line.color.a));
		Assert.False(Shown(ending.endBtn));
		Engine.Run(0.5f);
		Assert.True(Shown(ending.endBtn));
	}

	[Fact]
	public void EndingButtonsOpenThePagesTheTitleAndTheAd()
	{
		Player.Load("EndingScene");

		Tap("EndingMgr pushBtn 0");
		Assert.Contains("Open URL: market://details?id=com.example.apps.escape", output.ToString());
		Tap("EndingMgr pushBtn 1");
		Assert.Contains("Open URL: http://games.example/EscapeRoom/EscapeSeries.html", output.ToString());
		Tap("EndingMgr pushBtn 3");
		Assert.Contains("GameFeatAppController.show(", output.ToString());
		Tap("EndingMgr pushBtn 2");
		Assert.NotNull(Find<TitleMgr>());
	}
}
