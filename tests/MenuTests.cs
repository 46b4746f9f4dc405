/*
 * Drives the menu through scripted input and checks what comes back. It covers the back key, the
 * buttons on the death row, the leaderboard and achievements, the locked MAELSTROM track, saved
 * settings, ad removal and the banner. Each test calls Play.Start, in Android mode or not, then
 * passes Play.Run newline-separated commands and searches the text it returns. Settings written
 * with SecurePlayerPrefs after Start and before the first Run are expected to take effect. Static
 * state such as Move.morte, Global.current_track and Application.quit is asserted straight after
 * the scripts.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Android route into a run: wait for loading, open the track choice, pick TOUCH input, then
	/// the SUPERLUMINAL track. Tests append their own waits.
	/// </summary>
	const string android_run = "wait 1\nclick PLAY\nwait 0.3\nclick TOUCH\nwait 0.3\nclick SUPERLUMINAL\n";
	/// <summary>
	/// Drags right to left across the screen. On Android the button row is dragged this way to
	/// bring its far end, where LEADERBOARD, RATE and Remove are found, into view.
	/// </summary>
	const string to_the_end = "press 700 240\nmove 100 240\nrelease\nwait 0.1\n";

	[Fact]
	public void TheBackKeyLeavesTheChoicesARunAndTheDeathScreenForTheMenu()
	{
		Play.Start(android: true);
		Play.Run("wait 1\nclick PLAY\nwait 0.3");
		// Escape from the track choice must lead back to the menu, recognised by its ACHIEVEMENTS
		// button.
		Assert.Contains("button: ACHIEVEMENTS", Play.Run("key Escape\nwait 0.3\nshow"));
		Play.Run("click PLAY\nwait 0.3\nclick TOUCH\nwait 0.3");
		// The same holds one step deeper, from the input choice.
		Assert.Contains("button: ACHIEVEMENTS", Play.Run("key Escape\nwait 0.3\nshow"));
		Play.Run(android_run + "wait 1");
		// Escape during a run passes through LoadingScene first, so this check waits only 0.02 s.
		// A second later the menu must be back.
		Assert.Contains("scene: LoadingScene", Play.Run("key Escape\nwait 0.02\nshow"));
		Assert.Contains("button: ACHIEVEMENTS", Play.Run("wait 1\nshow"));
		// Sixty seconds are expected to be enough for the run to end on a cube, which sets
		// Move.morte.
		Play.Run(android_run + "wait 60");
		Assert.True(Move.morte);
		Assert.Contains("button: ACHIEVEMENTS", Play.Run("key Escape\nwait 1\nshow"));
		// None of these back-key presses may quit the application.
		Assert.False(Application.quit);
	}

	[Fact]
	public void TheDeathRowSharesRatesPlaysAgainReturnsAndExits()
	{
		Play.Start(android: true);
		Play.Run(android_run + "wait 60");
		// The score appears twice because this is the first run, so the record equals the score.
		Assert.Contains("Facebook post: I just scored " + Menu_GUI.punteggio + " in Superluminal. My record is " + Menu_GUI.punteggio, Play.Run("click SHARE"));
		Assert.Contains("open: https://play.google.com/store/apps/details?id=", Play.Run(to_the_end + "click RATE"));
		// Dragging the row back left to right brings PLAY AGAIN into reach. The new run must start
		// the same track's song and set the same current track.
		Assert.Contains("song: isuperluminal", Play.Run("press 100 240\nmove 700 240\nrelease\nclick PLAY AGAIN\nwait 1.5\nshow"));
		Assert.Equal(TRACK.SUPERLUMINAL, Global.current_track);
		Play.Run("wait 60");
		// RETURN leaves the death row for the menu and clears the current track to NONE.
		Assert.Contains("button: PLAY", Play.Run("click RETURN\nwait 1\nshow"));
		Assert.Equal(TRACK.NONE, Global.current_track);
		// EXIT is reached only after the row is dragged back to its far end, and it must set
		// Application.quit.
		Play.Run("click PLAY\nwait 0.3\nclick TOUCH\nwait 0.3\nclick SUPERLUMINAL\nwait 60\npress 100 240\nmove 700 240\nrelease\nwait 0.1\nclick EXIT");
		Assert.True(Application.quit);

		// Off Android there is no input choice, and DOWNLOAD opens the store page through a page
		// script rather than directly.
		Play.Start();
		Assert.Contains("page runs: window.open('https://play.google.com/store/apps/details?id=", Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick SUPERLUMINAL\nwait 60\nclick DOWNLOAD"));
	}

	[Fact]
	public void TheLeaderboardShowsTheReportedBestOrToastsAndTheAchievementsShow()
	{
		Play.Start(android: true);
		// A best of 321 written before the menu appears must be the value reported to the
		// leaderboard.
		SecurePlayerPrefs.SetInt(Keys.best, 321);
		Play.Run("wait 1\n" + to_the_end);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: 321", Play.Run("click LEADERBOARD"));
		Assert.Contains("achievements shown", Play.Run("click ACHIEVEMENTS"));
		// Once the local user is no longer authenticated, LEADERBOARD must show a toast and report
		// nothing.
		Social.localUser.authenticated = false;
		string toast = Play.Run("click LEADERBOARD");
		Assert.Contains("\"The leaderboard is not currently available\"", toast);
		Assert.DoesNotContain("Leaderboard YOUR_LEADERBOARD_ID", toast);
	}

	[Fact]
	public void MaelstromIsGreyedAndLockedBelowABestOf500()
	{
		Play.Start();
		// Below a best of 500 the MAELSTROM button carries the unlock hint, and clicking it starts
		// no track.
		Assert.Contains("button: MAELSTROM score 500 in superluminal to unlock", Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick MAELSTROM\nwait 1\nshow"));
		Assert.Equal(TRACK.NONE, Global.current_track);
		Assert.Equal(Color.gray, Menu_GUI.style_gray.normal.textColor);

		Play.Start();
		// Exactly 500 is enough: the button now starts the MAELSTROM song.
		SecurePlayerPrefs.SetInt(Keys.best, 500);
		Assert.Contains("song: imaelstrom", Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick MAELSTROM\nwait 1\nshow"));
	}

	[Fact]
	public void SavedSettingsChooseTheInputTheHudTheColoursAndTheSound()
	{
		Play.Start(android: true);
		// Saved input 2 skips the input choice on Android and leaves input_system at 1.
		SecurePlayerPrefs.SetInt(Keys.input, 2);
		Assert.Contains("button: SUPERLUMINAL", Play.Run("wait 1\nclick PLAY\nwait 0.3\nshow"));
		Assert.Equal(1, Menu_GUI.input_system);

		Play.Start();
		// Bar setting 2 hides both the score bar and the score text.
		SecurePlayerPrefs.SetInt(Keys.bar, 2);
		string hud = Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick SUPERLUMINAL\nwait 1\nshow");
		Assert.DoesNotContain("bar_score", hud);
		Assert.DoesNotContain("Score:", hud);

		Play.Start();
		SecurePlayerPrefs.SetInt(Keys.colore, 2);
		Play.Run("wait 0.05");
		// Colour setting 2 tints the loading text at once and sets the tunnel colour after
		// loading.
		Assert.Equal(new Color(1f, 0.4f, 0.4f), GameObject.Find("Loading").guiText.color);
		Assert.Contains("tunnel colour: RGBA(1.000, 0.000, 0.000", Play.Run("wait 1\nshow"));

		Play.Start();
		// With volume 0, a whole run produces no sound output.
		SecurePlayerPrefs.SetInt(Keys.volume, 0);
		Assert.DoesNotContain("sound:", Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick SUPERLUMINAL\nwait 60"));
	}

	[Fact]
	public void RemovingTheAdsAnswersUnpaidUnlessTheStoreSaysPaid()
	{
		Play.Start(android: true);
		Play.Run(android_run + "wait 60\n" + to_the_end);
		// While the store answers unpaid, Remove must report it and leave no_ads at 0.
		Assert.Contains("was not paid", Play.Run("click Remove"));
		Assert.Equal(0, SecurePlayerPrefs.GetInt(Keys.no_ads));
		Soomla.Store.StoreInventory.answerPaid = true;
		Play.Run(to_the_end + "click Remove");
		// After a paid answer the Remove button disappears, and a later start still reads no_ads
		// as 1.
		Assert.DoesNotContain("Remove", Play.Run(to_the_end + "show"));
		Play.Start(android: true, later: true);
		Assert.Equal(1, SecurePlayerPrefs.GetInt(Keys.no_ads));
	}

	[Fact]
	public void TheBannerShowsWithPlayAndOnADeathUnder500ButNotWithoutAds()
	{
		Play.Start(android: true);
		// The banner shows with the track choice and is hidden once a run starts. It shows again
		// on this death and is hidden on RETURN.
		Assert.Contains("AdMob: banner shown", Play.Run("wait 1\nclick PLAY\nwait 0.3"));
		Assert.Contains("AdMob: banner hidden", Play.Run("click TOUCH\nwait 0.3\nclick SUPERLUMINAL"));
		Assert.Contains("AdMob: banner shown", Play.Run("wait 60"));
		Assert.Contains("AdMob: banner hidden", Play.Run("click RETURN\nwait 1"));

		Play.Start(android: true);
		// With no_ads set, no banner is shown at any point.
		SecurePlayerPrefs.SetInt(Keys.no_ads, 1);
		Assert.DoesNotContain("banner shown", Play.Run(android_run + "wait 60"));
	}
}
