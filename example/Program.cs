// The start: builds in code what a level's scene would hold, with the game's own classes, and plays
// the highest level reached as the engine and the player would, on the stand-in engine (stubs/).
using System;
using System.IO;
using System.Text.Json;
using EngineHost;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives one match through EngineHost.Host. It builds the level's objects, waits for the preStart
/// state, then makes the ball contact each of 32 bricks until that brick is gone. Halfway through,
/// it sends the ball to the bottom and clicks the extra-chance panel. At the end it compares the
/// gold and level held in GameControl with the values in the save file. Until and Report share the
/// static fields below, which remember the values last printed, so each change is printed once.
/// </summary>
static class Program
{
	static GameManagerM.GameState state;
	/// <summary>
	/// These start at -1 so the first Report prints both values unless the game's score and brick
	/// count also read -1.
	/// </summary>
	static int score = -1, bricks = -1;

	static void Main ()
	{
		// The object that lives across scenes; LoadGame.Start loads the progress and the scores.
		GameObject keeper = new GameObject("GameControl");
		keeper.AddComponent<GameControl>();
		keeper.AddComponent<SavedScore>();
		keeper.AddComponent<LoadGame>();
		// Start runs only inside Host.Frame, so without this frame the saved values printed next
		// would not have been loaded yet.
		Host.Frame();
		Console.WriteLine($"Saved progress: gold {GameControl.control.gmMoney}, highest level {GameControl.control.gameLevel}");
		// The level is built only after this call, because a scene load through SceneManager takes
		// away every object not kept by DontDestroyOnLoad.
		new GameObject("LevelManager").AddComponent<LevelManager>().LoadLevel(GameControl.control.gameLevel);
		Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);

		GameObject[] bricksBuilt = BuildLevel(out GameManagerM manager);
		// The state is seeded here so that Report prints only changes from the state the built
		// level starts in.
		state = GameManagerM.currentGameState;
		Until(() => GameManagerM.currentGameState == GameManagerM.GameState.preStart);
		// The mouse-up flag lasts one frame, since Host.Frame clears it after the scripts have
		// run.
		Host.ReleaseMouse();
		for (int i = 0; i < bricksBuilt.Length; i++)
		{
			// With 32 bricks this is i == 16, so the lost-ball path is exercised after brick 15 is
			// gone and before brick 16 is hit.
			if (i == bricksBuilt.Length / 2)
			{
				Console.WriteLine("The ball reaches the bottom");
				// Body's prefabs are outside the scene, so the tag search finds only ball copies
				// made during play, taking the first active one in scene order.
				Host.Contact(GameObject.FindGameObjectWithTag("Ball"), GameObject.FindGameObjectWithTag("Bottom"));
				Until(() => manager.endMatchPanel.activeSelf);
				// The panel has been hidden since it was built, so its behaviours get Start only
				// in a frame after it shows; this frame lets them start before the click.
				Host.Frame();
				Console.WriteLine("Extra-chance panel: the player watches an ad");
				// This calls every listener registered on the panel's Button so far, as the
				// player's tap would.
				manager.endMatchPanel.GetComponent<Button>().onClick.Invoke();
				Report();
				Until(() => GameManagerM.currentGameState == GameManagerM.GameState.preStart);
				Host.ReleaseMouse();
			}
			// A destroyed GameObject tests false, and Destroy takes effect only at the end of a
			// frame, so contacts repeat for as long as the brick survives, however many hits that
			// takes.
			while (bricksBuilt[i])
			{
				Host.Frame();
				Host.Contact(GameObject.FindGameObjectWithTag("Ball"), bricksBuilt[i]);
				Host.Frame();
				Report();
			}
		}
		EndGame endGame = manager.endGame.GetComponent<EndGame>();
		Until(() => endGame.scoreAdd > endGame.scoreStored);
		Host.Frames(2);

		// The save is read as JSON from persistentDataPath so that each value the game holds in
		// memory can be printed next to the value written to disk.
		JsonElement saved = JsonDocument.Parse(File.ReadAllText(Application.persistentDataPath + "/FWGame.dat")).RootElement;
		Console.WriteLine("Gold paid: " + GameObject.Find("GameGold").GetComponent<Text>().text);
		Console.WriteLine($"Gold in total: {GameControl.control.gmMoney} (saved {saved.GetProperty("gmMoney")})");
		Console.WriteLine($"Highest level reached: {GameControl.control.gameLevel} (saved {saved.GetProperty("gameLevel")})");
	}

	/// <summary>
	/// The condition is tested before each frame, so a condition already true runs no frame.
	/// Otherwise it throws once n reaches 10001, after 10001 frames, which is about 200 seconds of
	/// game time at time scale 1.
	/// </summary>
	static void Until (Func<bool> done)
	{
		for (int n = 0; !done(); n++)
		{
			if (n > 10000) throw new InvalidOperationException("the match does not get on");
			Host.Frame();
			Report();
		}
	}

	static void Report ()
	{
		if (GameManagerM.currentGameState != state)
			Console.WriteLine($"State {state} -> {state = GameManagerM.currentGameState}");
		if (ScoreBoard.matchScore != score || GameManagerM.bricks != bricks)
			Console.WriteLine($"  score {score = ScoreBoard.matchScore}, bricks left {bricks = GameManagerM.bricks}");
	}

	/// <summary>
	/// The prefab is outside the scene, so AddComponent sends no Awake here; copies get their Awake
	/// when Instantiate makes them, with Rigidbody2D ahead of T in the component list.
	/// </summary>
	static GameObject Body<T> (string name, string tag = "Untagged") where T : Component, new()
	{
		GameObject prefab = Host.Prefab(name);
		prefab.tag = tag;
		prefab.AddComponent<Rigidbody2D>();
		prefab.AddComponent<T>();
		return prefab;
	}

	/// <summary>
	/// The object is in the scene but inactive, so Find and the tag searches skip it, and its
	/// behaviours get no Start or Update until it is shown.
	/// </summary>
	static GameObject Hidden (string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static GameObject[] BuildLevel (out GameManagerM manager)
	{
		foreach (string name in new[] { "LifeLeft", "CCCNum", "PCNum", "Score", "GameCount", "Combo", "ScoreText", "GameGold", "MoneyNum" })
			new GameObject(name).AddComponent<Text>();
		ScoreBoard board = new GameObject("ScoreBoard").AddComponent<ScoreBoard>();
		board.darkMask = new GameObject("ComboMask").AddComponent<Image>();
		board.darkMask2 = new GameObject("ComboMask2").AddComponent<Image>();
		new GameObject("Bottom").tag = "Bottom";

		GameObject explosion = Host.Prefab("Explosion");
		GameObject blast = Host.Prefab("BoomTown");
		GameObject boomBox = Host.Prefab("BigBoom");
		boomBox.AddComponent<killBoomBox>();

		GameObject multiBall = Body<BallMulti>("BallMulti", "Ball");
		multiBall.GetComponent<BallMulti>().explosion = explosion;
		GameObject redMulti = Body<MRedBall>("MRedBall", "Ball");
		MRedBall mRed = redMulti.GetComponent<MRedBall>();
		mRed.explosion = explosion; mRed.boomTown = blast; mRed.bigBoom = boomBox;
		GameObject splitMulti = Body<MultiBallUltra>("MultiBallUltra", "Ball");
		MultiBallUltra mSplit = splitMulti.GetComponent<MultiBallUltra>();
		// Instantiate maps references to the source object onto the copy, so in a copy this field
		// points at that copy itself, not at the prefab.
		mSplit.explosion = explosion; mSplit.ball = splitMulti;
		GameObject lifeMulti = Body<MLifeBall>("MLifeBall", "Ball");
		MLifeBall mLife = lifeMulti.GetComponent<MLifeBall>();
		mLife.explosion = explosion; mLife.ultra = lifeMulti;

		GameObject ball = Body<Ball>("Ball", "Ball");
		ball.GetComponent<Ball>().explosion = explosion;
		GameObject red = Body<BallRed>("BallRed", "Ball");
		BallRed redBall = red.GetComponent<BallRed>();
		redBall.explosion = explosion; redBall.boomTown = blast; redBall.bigBoom = boomBox;
		GameObject split = Body<SplitBall>("SplitBall", "Ball");
		split.GetComponent<SplitBall>().explosion = explosion;
		// This points at a different prefab, so copies of SplitBall keep referring to the
		// MultiBallUltra prefab.
		split.GetComponent<SplitBall>().ball = splitMulti;
		GameObject life = Body<LifeBall>("LifeBall", "Ball");
		life.GetComponent<LifeBall>().explosion = explosion;
		life.GetComponent<LifeBall>().ultra = lifeMulti;

		GameObject paddle = Body<Virus>("Paddle", "paddle");
		paddle.AddComponent<SpriteRenderer>();
		paddle.AddComponent<Collider2D>().size = new Vector2(1.6f, 0.3f);
		Virus virus = paddle.GetComponent<Virus>();
		virus.normalPaddle = Host.Prefab("NormalPaddle");
		virus.largePaddle = Host.Prefab("LargePaddle");
		virus.smallPaddle = Host.Prefab("SmallPaddle");
		virus.explosion = explosion;
		virus.laser = Body<PlasmaLaser>("Laser");
		virus.ultra = Body<VirussmBall>("Trojan");
		virus.ultra.GetComponent<VirussmBall>().explosion = explosion;
		virus.bigGunz = Body<PlasmaLaser>("Missile");
		virus.DDoSBall = multiBall;
		// The variants are in the same order as spawner.ball below: plain, red, split, life.
		virus.mBall = new[] { multiBall, redMulti, splitMulti, lifeMulti };
		virus.paddle = new Sprite();
		virus.paddleGunz = new Sprite();

		Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
		spawner.spawnPaddle = new GameObject("PaddlePoint").transform;
		spawner.spawnPaddle.position = new Vector3(5f, 0.5f, 0f);
		// All four spawn fields share one Transform, so they always sit at one point, 0.4 above
		// the paddle point.
		spawner.spawnBall = spawner.spawnBallv = spawner.spawnBallO = spawner.spawnBallD = new GameObject("BallPoint").transform;
		spawner.spawnBall.position = new Vector3(5f, 0.9f, 0f);
		spawner.paddle = paddle;
		spawner.ball = new[] { ball, red, split, life };

		GameObject[] powerUps = new GameObject[7];
		int[] effects = { 1, 2, 3, 4, 7, 9, 8 };
		for (int i = 0; i < powerUps.Length; i++)
		{
			powerUps[i] = Body<PowerUpDrop>("PowerUp" + effects[i]);
			powerUps[i].GetComponent<PowerUpDrop>().pUPNum = effects[i];
		}
		GameObject[] bricksBuilt = new GameObject[32];
		for (int i = 0; i < bricksBuilt.Length; i++)
		{
			bricksBuilt[i] = new GameObject("Brick" + i);
			bricksBuilt[i].tag = "Breakable";
			// Eight columns by four rows, with the integer i / 8 giving the row: for i = 13, x = 1
			// + 5 = 6 and y = 6 + 1 × 0.5 = 6.5.
			bricksBuilt[i].transform.position = new Vector3(1f + i % 8, 6f + i / 8 * 0.5f, 0f);
			bricksBuilt[i].AddComponent<SpriteRenderer>();
			Brick brick = bricksBuilt[i].AddComponent<Brick>();
			// Only brick 0 gets a hit sprite; every other brick gets an empty array.
			brick.hitSprites = i == 0 ? new[] { new Sprite() } : new Sprite[0];
			brick.smoke = brick.hitSpark = explosion;
			// The first four prefabs (effects 1, 2, 3, 4) go to powerUps, and indexes 4 to 6
			// (effects 7, 9, 8) go to powerDowns.
			brick.powerUps = powerUps[..4];
			brick.powerDowns = powerUps[4..];
		}

		manager = new GameObject("GameManager").AddComponent<GameManagerM>();
		manager.sfx = new AudioMixer();
		manager.endMatchPanel = Hidden("EndMatchPanel");
		manager.endMatchPanel.AddComponent<Button>();
		manager.endMatchPanel.AddComponent<UnityAdsButton>().panel = manager.endMatchPanel;
		manager.endGame = Hidden("EndGame");
		EndGame endGame = manager.endGame.AddComponent<EndGame>();
		endGame.star1 = Hidden("Star1");
		endGame.star2 = Hidden("Star2");
		endGame.star3 = Hidden("Star3");
		endGame.minning = Hidden("Minning");
		manager.gameOver = Hidden("GameOver");
		return bricksBuilt;
	}
}
