/*
 * Exercises the obstacle patterns directly rather than through the menu. The checks cover where
 * each pattern lays its cubes, how Rotatore cubes walk round the ring edge, and how a queued
 * rotation and a maelstrom turn the tunnel and change its colour. Rings are read from
 * Global.rings, a circular array indexed from Global.array_index. Turn sums the tunnel's rotation
 * frame by frame until a counter shows the turn has ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PatternTests
{
	/// <summary>
	/// Only active children are returned, so inactive pieces never enter the checks below.
	/// </summary>
	static List<Transform> Pieces(Transform t)
	{
		List<Transform> all = new List<Transform>();
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) all.Add(t.GetChild(i));
		return all;
	}

	[Fact]
	public void EachPatternLaysItsPiecesOnTheFarthestRingsInsideTheTunnel()
	{
		Play.Start();
		Play.Run("wait 1");
		AbstractObstacle[] patterns = { new Scaletta(), new Pezzo_Che_Sporge(), new Pezzo_Che_Rientra(), new Proiettili_Lenti(),
			new Proiettile_Veloce(), new Croce(), new Rotatore(), new Gradino(), new Colonna_Che_Sporge(), new Criss_Cross(),
			new Pezzo_Centrale(), new Tre_In_Fila(), new GradinoAngolo(), new Pezzi_Che_Rientrano(), new ZigZagPiece(), new RollingPiece() };
		foreach (AbstractObstacle p in patterns)
		{
			// Every active piece is reset before each pattern, so the cubes counted afterwards
			// belong to that pattern alone.
			foreach (GameObject r in Global.rings)
				foreach (Transform t in Pieces(r.transform)) t.gameObject.SendMessage("reset_cube");
			Play.Run("wait 0.02");
			p.invoke();
			int cubes = 0;
			for (int back = 0; back < Global.RING_NUMBER; back++)
			{
				// Adding RING_NUMBER before the modulo keeps the index non-negative. With, say, 20
				// rings and array_index 0, back 0 gives ring 19 and back 2 gives ring 17.
				Transform ring = Global.rings[(Global.array_index + Global.RING_NUMBER - 1 - back) % Global.RING_NUMBER].transform;
				foreach (Transform piece in Pieces(ring))
				{
					Assert.True(back < 3, p + " lays on a near ring");
					Assert.True(piece.GetComponent<Stay>() || piece.GetComponent<BaseAnimation>(), p + " gives no script");
					// A piece with its own BoxCollider is one cube; otherwise its active children
					// are the cubes.
					foreach (Transform cube in piece.GetComponent<BoxCollider>() ? new List<Transform> { piece } : Pieces(piece))
					{
						Vector3 at = cube.position - ring.position;
						// Each cube must lie within 10.01 of the ring centre on x and y and carry
						// a collider.
						Assert.True(Mathf.Abs(at.x) <= 10.01f && Mathf.Abs(at.y) <= 10.01f && cube.GetComponent<BoxCollider>(), p + " lays outside the tunnel");
						cubes++;
					}
				}
			}
			Assert.True(cubes > 0, p + " lays no cube");
		}
		// Curva lays no cubes, so it is checked through the curve state it sets.
		new Curva().invoke();
		Assert.True(Global.lunghezza_curva > 0 && Global.direzione_curva.magnitude > 0f);
	}

	[Fact]
	public void RotatoreRunsRoundTheEdgeBothWays()
	{
		Play.Start();
		Play.Run("wait 1");
		List<Rotation> cubes = new List<Rotation>();
		// Invokes Rotatore until all eight pairs of verso and direction appear. verso*10+direction
		// gives each pair its own key; for example, verso -1 with direction 3 gives -7.
		while (cubes.Select(r => r.verso * 10 + r.direction).Distinct().Count() < 8)
		{
			new Rotatore().invoke();
			cubes = Engine.objects.SelectMany(o => o.GetComponents<Rotation>()).ToList();
		}
		Play.Run("wait 0.02");
		Dictionary<Rotation, int> turns = cubes.ToDictionary(r => r, r => 0);
		for (int frame = 0; frame < 150; frame++)
		{
			foreach (Rotation r in cubes)
			{
				// activate is set every frame so that every cube keeps moving.
				r.activate = true;
				int d = r.direction;
				Vector3 p = r.transform.localPosition;
				// Directions 0 and 3 hold the cube at +5·verso, 1 and 2 at −5·verso. Even
				// directions fix x, odd ones fix y.
				float edge = r.verso * (d == 0 || d == 3 ? 5f : -5f);
				Assert.Equal(edge, d % 2 == 0 ? p.x : p.y, 3);
				Assert.True(Mathf.Abs(p.x) <= 5f && Mathf.Abs(p.y) <= 5f);
			}
			Dictionary<Rotation, int> before = cubes.ToDictionary(r => r, r => (int)r.direction);
			Play.Run("wait 0.02");
			foreach (Rotation r in cubes)
				if (r.direction != before[r])
				{
					// A change of direction must step by verso modulo 4: with verso 1, 3 goes to
					// 0; with verso −1, the step is +3, that is, one back.
					Assert.Equal((r.verso + 4) % 4, (r.direction - before[r] + 4) % 4);
					turns[r]++;
				}
		}
		// At least four turns in 150 frames means each cube completes a lap.
		Assert.All(turns.Values, n => Assert.True(n >= 4));
	}

	/// <summary>
	/// For a turn about z alone, 2·atan2(z, w) of the frame-to-frame quaternion is the angle
	/// turned. Summing these lets totals pass 360, so a quarter turn adds about ±90.
	/// </summary>
	static float Turn(Func<bool> done)
	{
		float total = 0f;
		while (!done())
		{
			Quaternion q = Global.tunnel.rotation;
			Play.Run("wait 0.02");
			Quaternion d = Global.tunnel.rotation * Quaternion.Inverse(q);
			total += 2f * (float)Math.Atan2(d.z, d.w) * Mathf.Rad2Deg;
		}
		return total;
	}

	[Fact]
	public void AQueuedRotationAndAMaelstromTurnTheViewAboutTheRingAndShiftTheColour()
	{
		Play.Start();
		SecurePlayerPrefs.SetInt(Keys.best, 500);
		Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick MAELSTROM\nwait 0.7");
		Assert.NotNull(Global.tunnelRotation);
		Move.play = false;
		Color before = Global.mat.color;
		Global.tunnelRotation.addRotationInQueue(0);
		// One queued rotation turns the tunnel 90 degrees in either sense and changes the material
		// colour.
		Assert.Equal(90f, Mathf.Abs(Turn(() => Menu_GUI.rotazioni == 1)), 1);
		Assert.NotEqual(before, Global.mat.color);
		Global.tunnelRotation.maelstrom(0);
		// A maelstrom turns 630 degrees in all and leaves the camera centred on the current ring.
		Assert.Equal(630f, Mathf.Abs(Turn(() => Menu_GUI.maelstrom_counter == 1)), 1);
		Vector3 player = GameObject.Find("Main Camera").transform.position - Global.rings[Global.array_index].transform.position;
		Assert.True(Mathf.Abs(player.x) < 0.01f && Mathf.Abs(player.y) < 0.01f);

		Play.Start();
		SecurePlayerPrefs.SetInt(Keys.best, 500);
		Play.Run("wait 1\nclick PLAY\nwait 0.3\nclick MAELSTROM\nwait 0.1");
		// The camera's BoxCollider is destroyed before ten seconds of play. During that time the
		// MAELSTROM patterns must queue at least one rotation.
		UnityEngine.Object.Destroy(GameObject.Find("Main Camera").GetComponent<BoxCollider>());
		Play.Run("wait 10");
		Assert.True(Menu_GUI.rotazioni > 0, "the MAELSTROM patterns queue no rotation");
	}
}
