/*
 * Plays whole runs through scripted input and checks the outcome: death, score and record,
 * steering, scoring per ring, pattern delays and curves. superluminal is the route into that track
 * without Android. Player reads the camera position, which the tests treat as the player's. A
 * later start must read the best saved by the earlier one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	const string superluminal = "wait 1\nclick PLAY\nwait 0.3\nclick SUPERLUMINAL\n";

	static Vector3 Player() { return GameObject.Find("Main Camera").transform.position; }

	[Fact]
	public void ARunEndsOnACubeWithANewRecordThatALaterStartReads()
	{
		Play.Start();
		string death = Play.Run(superluminal + "wait 60\nshow");
		int score = Menu_GUI.punteggio;
		Assert.True(score > 0 && Move.morte && !Move.play);
		Assert.Contains("text: SCORE: " + score, death);
		Assert.Contains("text: NEW RECORD", death);
		Assert.Contains("button: PLAY AGAIN", death);
		Play.Start(later: true);
		Assert.Equal(score, SecurePlayerPrefs.GetInt(Keys.best));
	}

	[Fact]
	public void ALowerScoreShowsTheBestAndSavesNothing()
	{
		Play.Start();
		SecurePlayerPrefs.SetInt(Keys.best, 4000);
		SecurePlayerPrefs.WriteChannel();
		// A lower score shows the stored best of 4000 and leaves it unchanged.
		Assert.Contains("text: BEST: 4000", Play.Run(superluminal + "wait 60\nshow"));
		Play.Start(later: true);
		Assert.Equal(4000, SecurePlayerPrefs.GetInt(Keys.best));
	}

	[Fact]
	public void TouchTiltAndMixedSteerThePlayerInsideTheTunnel()
	{
		Play.Start(android: true);
		Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick TOUCH\nwait 0.3\nclick PRACTICE\nwait 0.7");
		// Touch steering places the player from the finger. The corner press reaches 7 on both
		// axes, and a following move is tracked without a new press.
		Assert.Contains("player at (7.0, 7.0,", Play.Run("press 799 0\nshow"));
		Assert.Contains("player at (-3.5, -3.5,", Play.Run("move 200 360\nshow"));

		Play.Start(android: true);
		Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick TILT\nwait 0.3\ntilt 0.1 0.2\nclick PRACTICE\nwait 0.7");
		// The expected values are 14 times the tilt minus the tilt given before PRACTICE:
		// (0.35−0.1)·14 = 3.5 and (0.1−0.2)·14 = −1.4. The large tilt is held at ±7.
		Assert.Contains("player at (3.5, -1.4,", Play.Run("tilt 0.35 0.1\nwait 0.02\nshow"));
		Assert.Contains("player at (7.0, -7.0,", Play.Run("tilt 2 -2\nwait 0.02\nshow"));

		Play.Start(android: true);
		Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick MIXED\nwait 0.3\ntilt 0.3 0.2\nclick PRACTICE\nwait 0.7");
		// In MIXED mode y again follows the tilt, (0.3−0.2)·14 = 1.4, while x matches the touch
		// press.
		Assert.Contains("player at (3.5, 1.4,", Play.Run("tilt 0.5 0.3\npress 600 0\nshow"));
	}

	[Fact]
	public void EachRingPassedScoresOneOnTheBarOrTheTextAndPracticeNothing()
	{
		Play.Start();
		Play.Run(superluminal + "wait 1");
		int rings = Ring.counter, score = Menu_GUI.punteggio;
		string bar = Play.Run("wait 1\nshow");
		Assert.True(Ring.counter > rings + 5);
		// Each ring passed adds exactly one point.
		Assert.Equal(Ring.counter - rings, Menu_GUI.punteggio - score);
		// The bar length is the score times 0.796, printed to one decimal.
		Assert.Contains("bar_score: " + (Menu_GUI.punteggio * 0.796f).ToString("F1"), bar);

		Play.Start();
		SecurePlayerPrefs.SetInt(Keys.bar, 1);
		string text = Play.Run(superluminal + "wait 1\nshow");
		// Bar setting 1 shows text instead. On a first run the best equals the score.
		Assert.Contains("text: Score: " + Menu_GUI.punteggio + " Best: " + Menu_GUI.punteggio, text);
		Assert.DoesNotContain("bar_score", text);

		Play.Start();
		Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick PRACTICE\nwait 2");
		Assert.True(Ring.counter > 5);
		// Practice counts rings but never scores.
		Assert.Equal(0, Menu_GUI.punteggio);
	}

	[Fact]
	public void ALaidPatternStartsMovingAfterItsDelayInRings()
	{
		Play.Start();
		Play.Run(superluminal);
		BaseAnimation a = null;
		while (a == null)
		{
			Play.Run("wait 0.02");
			// Finds a laid animation that is not yet active. TunnelRotation is also a
			// BaseAnimation and is skipped.
			a = Engine.objects.SelectMany(o => o.GetComponents<BaseAnimation>()).FirstOrDefault(b => !b.activate && !(b is TunnelRotation));
		}
		Play.Run("wait 0.02");
		// delay counts rings: the piece stays idle and unmoved one ring before Ring.counter+delay
		// and moves soon after it.
		int start = Ring.counter + a.delay;
		Vector3 laid = a.transform.localPosition;
		while (Ring.counter < start - 1) Play.Run("wait 0.02");
		Assert.False(a.activate);
		Assert.Equal(laid, a.transform.localPosition);
		while (Ring.counter < start) Play.Run("wait 0.02");
		Play.Run("wait 0.1");
		Assert.NotEqual(laid, a.transform.localPosition);
	}

	[Fact]
	public void ACurveShiftsTheNextRingsThenStopsAndThePlayerFollowsIt()
	{
		Play.Start();
		Play.Run("wait 1");
		new Curva().invoke();
		// The total shift is taken before lunghezza_curva counts down to 0.
		Vector3 shift = Global.direzione_curva * Global.lunghezza_curva;
		Play.Run("wait 60");
		Assert.Equal(0, Global.lunghezza_curva);
		Vector3 centre = Global.rings[Global.array_index].transform.position;
		// Once the curve stops, both the current ring and the player sit offset by exactly that
		// shift.
		Assert.Equal(shift.x, centre.x, 3);
		Assert.Equal(shift.y, centre.y, 3);
		Assert.Equal(shift.x, Player().x, 3);
		Assert.Equal(shift.y, Player().y, 3);
	}
}
