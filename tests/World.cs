using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EngineHost;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Each test starts from an empty scene with a fresh GameControl and SavedScore, the game's
/// static flags at their start values, and saves in a temporary folder.
/// </summary>
public abstract class World : IDisposable
{
	protected readonly string saves = Directory.CreateTempSubdirectory().FullName;
	protected readonly GameControl control;
	protected readonly SavedScore scores;

	protected World ()
	{
		Host.Reset();
		Application.persistentDataPath = saves;
		GameManagerM.currentGameState = GameManagerM.GameState.Pregame;
		GameManagerM.life = GameManagerM.powerCoreUse = GameManagerM.bricks = ScoreBoard.matchScore = 0;
		GameManagerM.gunsOut = GameManagerM.Ultra = GameManagerM.large = GameManagerM.AMBall = GameManagerM.slowP = GameManagerM.paddleBoom = false;
		Virus.small = Virus.large = Virus.multiBall = Virus.SpeedP = PowerUps.sparkUp = false;
		foreach (Type first in new[] { typeof(PowerUps), typeof(Ability2CountDown) })
			first.GetField("firstTime", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
		GameObject keeper = new GameObject("GameControl");
		control = keeper.AddComponent<GameControl>();
		scores = keeper.AddComponent<SavedScore>();
	}

	public void Dispose ()
	{
		Host.Reset();
		Directory.Delete(saves, true);
	}

	protected static GameObject Make (string name, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		return g;
	}

	protected static T Add<T> (string name = "Object", string tag = "Untagged") where T : Component, new()
	{
		return Fill(Make(name, tag).AddComponent<T>());
	}

	protected static string Shown (string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	protected static void Texts (params string[] names)
	{
		foreach (string name in names) Make(name).AddComponent<Text>();
	}

	/// <summary>Sets every unset GameObject field, as the scene would, to an object of its name with a Rigidbody2D.</summary>
	protected static T Fill<T> (T c) where T : Component
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			if (f.FieldType == typeof(GameObject) && (GameObject)f.GetValue(c) == null)
				f.SetValue(c, Make(f.Name).AddComponent<Rigidbody2D>().gameObject);
		return c;
	}

	/// <summary>A prefab with a Rigidbody2D and T, its objects filled.</summary>
	protected static GameObject Prefab<T> (string tag = "Untagged") where T : Component, new()
	{
		GameObject prefab = Host.Prefab(typeof(T).Name);
		prefab.tag = tag;
		prefab.AddComponent<Rigidbody2D>();
		Fill(prefab.AddComponent<T>());
		return prefab;
	}

	protected static GameObject PaddlePrefab ()
	{
		GameObject paddle = Prefab<Virus>("paddle");
		paddle.AddComponent<SpriteRenderer>();
		paddle.AddComponent<Collider2D>().size = new Vector2(1.6f, 0.3f);
		GameObject multi = Prefab<BallMulti>("Ball");
		paddle.GetComponent<Virus>().mBall = new[] { multi, multi, multi, multi };
		return paddle;
	}

	/// <summary>Places a copy of the prefab in the scene, as Spawner does, and runs its Start.</summary>
	protected static T Spawn<T> (GameObject prefab, float x = 5f, float y = 1f) where T : Component
	{
		GameObject copy = Object.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity);
		Host.Frame();
		return copy.GetComponent<T>();
	}

	/// <summary>Copies of the named object in the scene.</summary>
	protected static int Clones (string name)
	{
		return Host.Active().Count(g => g.name == name + "(Clone)");
	}

	protected static ScoreBoard Board ()
	{
		Texts("Score", "Combo", "GameCount", "CCCNum", "PCNum");
		ScoreBoard board = Add<ScoreBoard>("ScoreBoard");
		board.darkMask = Add<Image>("ComboMask");
		board.darkMask2 = Add<Image>("ComboMask2");
		return board;
	}

	/// <summary>What a level's scene holds for a match: texts, score board, bottom, bricks, spawner and the manager with its panels.</summary>
	protected static GameManagerM Match (int bricks = 1)
	{
		Texts("LifeLeft");
		Board();
		Make("Bottom", "Bottom");
		for (int i = 0; i < bricks; i++)
		{
			Brick brick = Add<Brick>("Brick" + i, "Breakable");
			brick.hitSprites = new Sprite[0];
			brick.powerUps = new[] { brick.smoke, brick.smoke, brick.smoke, brick.smoke };
			brick.powerDowns = new[] { brick.smoke, brick.smoke, brick.smoke };
		}
		Spawner spawner = Add<Spawner>("Spawner");
		spawner.spawnPaddle = Make("PaddlePoint").transform;
		spawner.spawnBall = spawner.spawnBallv = spawner.spawnBallO = spawner.spawnBallD = Make("BallPoint").transform;
		spawner.spawnBall.position = new Vector3(0f, 0.5f, 0f);
		spawner.paddle = PaddlePrefab();
		spawner.ball = new[] { Prefab<Ball>("Ball"), Prefab<BallRed>("Ball"), Prefab<SplitBall>("Ball"), Prefab<LifeBall>("Ball") };
		GameManagerM manager = Add<GameManagerM>("GameManager");
		manager.sfx = new AudioMixer();
		manager.endMatchPanel.AddComponent<Button>();
		manager.endMatchPanel.AddComponent<UnityAdsButton>().panel = manager.endMatchPanel;
		foreach (GameObject panel in new[] { manager.endMatchPanel, manager.endGame, manager.gameOver }) panel.SetActive(false);
		return manager;
	}

	protected static GameManagerM.GameState State { get { return GameManagerM.currentGameState; } }

	protected static void Until (Func<bool> done)
	{
		for (int n = 0; !done(); n++)
		{
			if (n > 20000) throw new TimeoutException();
			Host.Frame();
		}
	}

	/// <summary>Frames until the match waits in preStart, then the mouse release that launches the ball.</summary>
	protected static void Launch ()
	{
		Until(() => State == GameManagerM.GameState.preStart && GameObject.FindGameObjectWithTag("Ball") != null);
		Host.Frame();
		Host.ReleaseMouse();
		Host.Frame();
	}

	protected static void Set (object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
