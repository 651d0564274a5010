/*
 * Exercises the ball prefabs against a paddle, a brick and a bottom edge, driving them with Host
 * frames and contacts and checking positions, velocities, spawned clones and destruction. Outcomes
 * that depend on chance, such as virus blasts, surge splits and DDoS saves, are reached by
 * repeating contacts up to a fixed cap, so a test fails instead of hanging if the outcome never
 * comes. Several checks compare the ToString forms of vectors, so small floating-point error from
 * normalizing doesn't fail an exact comparison.
 */
using System;
using System.IO;
using EngineHost;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BallTests : World
{
	/// <summary>
	/// Made fresh for each test, because xUnit constructs the class once per test method.
	/// </summary>
	readonly GameObject paddle, brick, bottom;

	public BallTests ()
	{
		paddle = Make("Paddle", "paddle");
		brick = Make("Brick", "Breakable");
		bottom = Make("Bottom", "Bottom");
		// The 1.6 collider width is the divisor behind the bounce checks: an offset of 0.4 from
		// the paddle centre gives an x of 0.25, and an offset of -0.8 gives -0.5.
		paddle.AddComponent<Collider2D>().size = new Vector2(1.6f, 0.3f);
		paddle.transform.position = new Vector3(5f, 0.5f, 0f);
	}

	static Vector2 Velocity (Component ball) { return ball.GetComponent<Rigidbody2D>().velocity; }

	static bool Spawned (string name) { return Clones(name) > 0; }

	[Fact]
	public void TheBallLeavesThePaddleByWhereItHitAndIsLostAtTheBottom ()
	{
		// Spawned at 5.4 over a paddle at 5, the unreleased ball rides at that 0.4 offset, so it
		// is expected at 4.4 once the paddle moves to 4.
		Ball ball = Spawn<Ball>(Prefab<Ball>("Ball"), 5.4f);
		paddle.transform.position = new Vector3(4f, 0.5f, 0f);
		Host.Frame();
		Assert.Equal(new Vector3(4.4f, 1f, 0f).ToString(), ball.transform.position.ToString());
		Host.ReleaseMouse();
		Host.Frame();

		Host.Contact(ball.gameObject, paddle);
		// The hit is 0.4 right of the paddle centre, which gives direction (0.25, 1), normalized
		// and scaled to speed 8.
		Vector2 expected = new Vector2(0.25f, 1f).normalized * 8f;
		Assert.Equal(expected.ToString(), Velocity(ball).ToString());
		Host.Contact(ball.gameObject, bottom);
		Host.Frame();
		Assert.False(ball);
		Assert.True(Spawned("explosion"));

		// A BallSpawn object is expected to follow the paddle's x while keeping its own y of 2.
		GameObject held = Make("Held");
		held.transform.position = new Vector3(4f, 2f, 0f);
		held.AddComponent<BallSpawn>();
		Host.Frame();
		paddle.transform.position = new Vector3(7f, 0.5f, 0f);
		Host.Frame();
		Assert.Equal(new Vector3(7f, 2f, 0f), held.transform.position);
	}

	[Fact]
	public void EveryBallIsSentDownWhenFlatBouncesOffThePaddleAndIsLostAtTheBottom ()
	{
		foreach (GameObject prefab in new[] { Prefab<Ball>("Ball"), Prefab<BallMulti>("Ball"), Prefab<BallRed>("Ball"), Prefab<SplitBall>("Ball"),
			Prefab<LifeBall>("Ball"), Prefab<MLifeBall>("Ball"), Prefab<MRedBall>("Ball"), Prefab<MultiBallUltra>("Ball") })
		{
			Rigidbody2D ball = Spawn<Rigidbody2D>(prefab, 4.2f, 1f);
			// A shallow, mostly sideways velocity that meets a wall should be replaced by (2, -8),
			// sending the ball down.
			ball.velocity = new Vector2(6f, 1.5f);
			Host.Contact(ball.gameObject, Make("Wall"));
			Assert.Equal(new Vector2(2f, -8f), ball.velocity);

			Host.Contact(ball.gameObject, paddle);
			Assert.Equal((new Vector2(-0.5f, 1f).normalized * 8f).ToString(), ball.velocity.ToString());
			// These two kinds can be saved at random at the bottom (see the last test), so their
			// loss isn't asserted here.
			if (prefab.GetComponent<LifeBall>() || prefab.GetComponent<MLifeBall>()) continue;
			Host.Contact(ball.gameObject, bottom);
			Host.Frame();
			Assert.False(ball.gameObject);
		}
	}

	[Fact]
	public void AVirusBallSetsOffBlastsAndTheBlastBoxGoesAway ()
	{
		control.virusballLevel = 3;
		BallRed red = Spawn<BallRed>(Prefab<BallRed>("Ball"));
		// Blasts come by chance, so contacts repeat until one appears, capped at 2000.
		for (int hits = 0; hits < 2000 && !Spawned("boomTown"); hits++) Host.Contact(red.gameObject, brick);
		Assert.True(Spawned("boomTown") && Spawned("bigBoom"));

		GameObject box = Make("BoomBox");
		box.AddComponent<killBoomBox>();
		Host.Frames(2);
		Assert.True(box);
		Host.Frames(2);
		Assert.False(box);
	}

	[Fact]
	public void VirusBlastsNeverFireAtLevelZeroAndSpawnedVirusBallsBlastToo ()
	{
		GameObject red = Spawn<BallRed>(Prefab<BallRed>("Ball")).gameObject;
		GameObject spawned = Spawn<MRedBall>(Prefab<MRedBall>("Ball")).gameObject;
		for (int hits = 0; hits < 1000; hits++)
		{
			Host.Contact(red, brick);
			Host.Contact(spawned, brick);
		}
		Assert.False(Spawned("boomTown"));

		// The level-zero pass above saw no blast over 1000 hits from each ball; at level 2 the
		// spawned virus ball must blast as well.
		control.virusballLevel = 2;
		spawned = Spawn<MRedBall>(Prefab<MRedBall>("Ball")).gameObject;
		for (int hits = 0; hits < 2000 && !Spawned("boomTown"); hits++) Host.Contact(spawned, brick);
		Assert.True(Spawned("boomTown") && Spawned("bigBoom"));
	}

	[Fact]
	public void SurgeBallsSplitOffANewBallOnBrickHits ()
	{
		foreach (GameObject prefab in new[] { Prefab<SplitBall>("Ball"), Prefab<MultiBallUltra>("Ball") })
		{
			// SplitBall is tested with surge level 0 and MultiBallUltra with level 3.
			control.surgeballLevel = prefab.GetComponent<SplitBall>() ? 0 : 3;
			GameObject ball = Spawn<Rigidbody2D>(prefab).gameObject;
			for (int hits = 0; hits < 5000 && !Spawned("ball"); hits++) Host.Contact(ball, brick);
			GameObject split = GameObject.Find("ball(Clone)");
			Assert.Equal(new Vector2(2f, 6f), Velocity(split.transform));
			// The split must be destroyed, or Spawned("ball") would already be true on the next
			// prefab's loop.
			Object.Destroy(split);
			Host.Frame();
		}
	}

	[Fact]
	public void DDoSBallsAreSometimesSavedAtTheBottom ()
	{
		// Error output is captured so the final check can require that nothing was written, and it
		// is restored in the finally block.
		StringWriter errors = new StringWriter();
		TextWriter console = Console.Error;
		Console.SetError(errors);
		try
		{
			foreach (GameObject prefab in new[] { Prefab<LifeBall>("Ball"), Prefab<MLifeBall>("Ball") })
			{
				for (int n = 0; n < 500 && !Spawned("ultra"); n++)
				{
					Host.Contact(Spawn<Rigidbody2D>(prefab, 3f, 1f).gameObject, bottom);
					Host.Frame();
				}
				GameObject saved = GameObject.Find("ultra(Clone)");
				Assert.Equal((new Vector3(3f, 1.7f, 0f).ToString(), new Vector2(0f, 10f)), (saved.transform.position.ToString(), Velocity(saved.transform)));
				// A save must leave no Ball-tagged object behind.
				Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
				Object.Destroy(saved);
				// These frames let the saved ball's destruction finish before the next prefab's
				// Spawned("ultra") check.
				Host.Frames(10);
			}
		}
		finally
		{
			Console.SetError(console);
		}
		Assert.Equal("", errors.ToString());
	}
}
