/*
 * Checks the first seconds and the idle menu. The loading text gives way to GameScene with the
 * menu song. On Android the button row must be dragged to reach its ends. ABOUT and SETTINGS fail
 * to load, and Escape on the idle menu quits.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void LoadingGivesWayToTheMenuWithItsSong()
	{
		Play.Start();
		Assert.Contains("text: LOADING...", Play.Run("wait 0.05\nshow"));
		string menu = Play.Run("wait 1\nshow");
		Assert.Contains("scene: GameScene", menu);
		Assert.Contains("button: ABOUT", menu);
		Assert.Contains("button: SETTINGS", menu);
		Assert.Contains("button: PLAY", menu);
		Assert.DoesNotContain("LEADERBOARD", menu);
		Assert.Contains("song: imenu", menu);
	}

	[Fact]
	public void OnAndroidTheRowIsDraggedToItsEndsAndADragIsNoPress()
	{
		Play.Start(android: true);
		string menu = Play.Run("wait 1\nshow");
		Assert.DoesNotContain("LEADERBOARD", menu);
		Assert.Contains("ABOUT is off screen", Play.Run("click ABOUT"));
		// A drag that starts and ends over buttons must not press them, so no achievements are
		// shown.
		string dragged = Play.Run("press 700 240\nmove 500 240\nmove 100 240\nrelease\nwait 0.1\nshow");
		Assert.DoesNotContain("achievements shown", dragged);
		Assert.Contains("button: LEADERBOARD", dragged);
		Assert.Contains("button: ABOUT", Play.Run("press 100 240\nmove 700 240\nrelease\nwait 0.1\nshow"));
	}

	[Fact]
	public void AboutAndSettingsAreNotInTheBuildAndTheBackKeyQuitsTheIdleMenu()
	{
		Play.Start();
		Assert.Contains("'AboutScene' (-1) couldn't be loaded", Play.Run("wait 1\nclick ABOUT\nwait 0.1"));
		Assert.Contains("'SettingsScene' (-1) couldn't be loaded", Play.Run("click SETTINGS\nwait 0.1"));
		Assert.Contains("button: PLAY", Play.Run("show"));
		Play.Run("key Escape");
		Assert.True(Application.quit);
	}
}
