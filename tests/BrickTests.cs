/*
 * Checks how bricks react to contacts: hit sprites, sparks, breaking with smoke and score, random
 * power-up or power-down drops, coins that do no damage, patrol movement, laser bricks, and the
 * data bricks pushed by move bricks. Every brick comes from NewBrick, so each has a sprite
 * renderer, four power-up and three power-down prefabs, and one frame already run.
 */
using EngineHost;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BrickTests : World
{
	readonly GameObject ball;

	public BrickTests ()
	{
		Board();
		ball = Make("Ball", "Ball");
	}

	/// <summary>
	/// Builds a breakable brick whose number of hit sprites sets how many hits it survives. With
	/// one sprite, the first hit shows it and the second breaks the brick.
	/// </summary>
	static Brick NewBrick (Sprite[] hitSprites, string tag = "Breakable")
	{
		Brick brick = Add<Brick>("Brick", tag);
		brick.gameObject.AddComponent<SpriteRenderer>();
		brick.hitSprites = hitSprites;
		GameObject up = Host.Prefab("Up"), down = Host.Prefab("Down");
		up.AddComponent<Rigidbody2D>();
		down.AddComponent<Rigidbody2D>();
		// The drop prefabs get Rigidbody2D components so the drop test can read their falling
		// velocity.
		brick.powerUps = new[] { up, up, up, up };
		brick.powerDowns = new[] { down, down, down };
		Host.Frame();
		return brick;
	}

	[Fact]
	public void ABrickShowsEachHitThenBreaksWithSmokeAndScores ()
	{
		Brick brick = NewBrick(new[] { new Sprite() });
		Host.Contact(ball, brick.gameObject);
		// The first hit swaps in hit sprite 0 and makes a spark, but no smoke until the brick
		// breaks.
		Assert.Same(brick.hitSprites[0], brick.GetComponent<SpriteRenderer>().sprite);
		Assert.NotNull(GameObject.Find("hitSpark(Clone)"));
		Assert.Null(GameObject.Find("smoke(Clone)"));

		Host.Contact(ball, brick.gameObject);
		Host.Frame();
		Assert.False(brick);
		Assert.NotNull(GameObject.Find("smoke(Clone)"));
		Assert.Equal((200, "200"), (ScoreBoard.matchScore, Shown("Score")));

		// With no hit sprites and tag Untagged, one hit breaks this brick, and Brick.brickCount
		// must not change.
		Brick uncounted = NewBrick(new Sprite[0], "Untagged");
		int counted = Brick.brickCount;
		Host.Contact(ball, uncounted.gameObject);
		Host.Frame();
		Assert.False(uncounted);
		Assert.Equal(counted, Brick.brickCount);
	}

	[Fact]
	public void BrokenBricksSometimesDropAPowerUpOrDownFallingAtFour ()
	{
		GameObject drop = null;
		// A drop is random, so fresh bricks are broken until either prefab appears, capped at
		// 2000.
		for (int n = 0; n < 2000 && drop == null; n++)
		{
			Host.Contact(ball, NewBrick(new Sprite[0]).gameObject);
			drop = GameObject.Find("Up(Clone)") ?? GameObject.Find("Down(Clone)");
		}
		// The drop falls straight down at speed 4.
		Assert.Equal(new Vector2(0f, -4f), drop.GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void CoinsDoNoDamageMovingBricksPatrolAndLaserBricksDropTheirLaser ()
	{
		Brick brick = NewBrick(new[] { new Sprite() });
		// A coin hit leaves the sprite unset and makes no spark.
		Host.Contact(Make("Coin", "coin"), brick.gameObject);
		Host.Frame();
		Assert.Null(brick.GetComponent<SpriteRenderer>().sprite);
		Assert.Null(GameObject.Find("hitSpark(Clone)"));

		brick.isMoving = brick.movingRight = true;
		// The patrol runs between x 2 and 3 at speed 5, starting in the middle and heading right.
		brick.mSpeed = 5f; brick.mLeft = 2f; brick.mRight = 3f;
		brick.transform.position = new Vector3(2.5f, 6f, 0f);
		float least = 9f, most = 0f;
		for (int n = 0; n < 100; n++)
		{
			Host.Frame();
			least = System.Math.Min(least, brick.transform.position.x);
			most = System.Math.Max(most, brick.transform.position.x);
		}
		// Each end allows up to 0.15 of overshoot past the bound.
		Assert.InRange(least, 1.85f, 2f);
		Assert.InRange(most, 3f, 3.15f);

		brick.isLaser = true;
		Host.Contact(ball, brick.gameObject);
		Host.Frame();
		Assert.False(brick.laserBrick);
	}

	[Fact]
	public void DataBricksArePushedByHitsAndBreakWhenNoMoveObjectIsLeft ()
	{
		GameObject data = Make("DataBrick");
		data.transform.position = new Vector3(5f, 5f, 0f);
		GameObject blocker = Make("Blocker", "Move");
		MoveBrick up = Add<MoveBrick>("Up");
		DownMoveBrick down = Add<DownMoveBrick>("Down");
		up.dataBrick = down.dataBrick = data;
		Host.Frame();
		Host.Contact(ball, up.gameObject);
		Host.Contact(ball, up.gameObject);
		Host.Contact(ball, down.gameObject);
		// Two up pushes and one down push leave a net rise of 0.262 from the starting y of 5.
		Assert.Equal(5.262f, data.transform.position.y, 4);

		// With the only Move-tagged object gone, both move bricks must break within two frames,
		// and the score is expected to be 500.
		Object.Destroy(blocker);
		Host.Frames(2);
		Assert.False(up || down);
		Assert.Equal(500, ScoreBoard.matchScore);

		GameObject hit = Add<DataBrick>().gameObject;
		Host.Contact(ball, hit);
		GameObject falling = Add<DatabrickMove>().gameObject;
		// A falling data brick that reaches a Bottom-tagged object is expected to end the game
		// with every life lost.
		Host.Contact(falling, Make("Bottom", "Bottom"));
		Host.Frame();
		Assert.False(hit || falling);
		Assert.Equal(GameManagerM.GameState.LostallLifes, GameManagerM.currentGameState);
	}
}
