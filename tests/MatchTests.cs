/*
 * Runs whole matches through GameManagerM's state machine, using the base class helpers Match and
 * Launch: start-up core spending, lives, respawn, the extra-chance panel, pause, winning and level
 * unlocks. It also covers the score board's combo and display, coins, the end-of-match screen and
 * its saved gold, scene loading through LevelManager, level buttons, sound options and the single
 * music player. Timings are checked by running just short of and just past each expected delay.
 */
using System.IO;
using EngineHost;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using State = GameManagerM.GameState;

public class MatchTests : World
{
	[Fact]
	public void AMatchIsResetLaunchedAndWon ()
	{
		// Paddle type 2 with ability 1 and 3 cores is expected to spend one core at start, leaving
		// 2 with 1 in use.
		control.paddleType = 2; control.abilityB = 1; control.powerCore = 3;
		GameManagerM manager = Match(1);
		Launch();
		Assert.Equal((2, 1), (control.powerCore, GameManagerM.powerCoreUse));
		Assert.Equal("2", Shown("LifeLeft"));
		Assert.Equal(State.Start, State);
		Assert.Equal(new Vector2(2f, 8f), GameObject.FindGameObjectWithTag("Ball").GetComponent<Rigidbody2D>().velocity);
		Assert.Single(GameObject.FindGameObjectsWithTag("paddle"));

		// Breaking the single Brick0 wins the match, which should set gameLevel to 1 and freeze
		// time.
		Host.Contact(GameObject.FindGameObjectWithTag("Ball"), GameObject.Find("Brick0"));
		Host.Frames(4);
		Assert.Equal(State.Win, State);
		Assert.True(manager.endGame.activeSelf);
		Assert.Equal((1, 0f), (control.gameLevel, Time.timeScale));
	}

	[Fact]
	public void PregameTakesPowerCoresOnlyForASpecialPaddle ()
	{
		Match();
		// Each tuple is paddle type, ability, cores owned, cores left and cores used. Type 0
		// spends nothing; type 1 with 3 cores spends 2 leaving 1; with 1 core it spends that one;
		// with 0 cores nothing is spent.
		foreach (var (paddle, ability, cores, left, used) in new[] { (0, 4, 3, 3, 0), (1, 4, 3, 1, 2), (1, 4, 1, 0, 1), (1, 0, 0, 0, 0) })
		{
			control.paddleType = paddle; control.abilityB = ability; control.powerCore = cores;
			// The state is set back to Pregame for every row so the start-up spending runs again.
			GameManagerM.currentGameState = State.Pregame;
			Host.Frame();
			Assert.Equal((left, used), (control.powerCore, GameManagerM.powerCoreUse));
		}
	}

	[Fact]
	public void LosingLivesRespawnsThenOffersOneExtraChanceThenEndsTheGame ()
	{
		control.abilityB = 1;
		GameManagerM manager = Match(1);
		Launch();
		Host.Contact(GameObject.FindGameObjectWithTag("Ball"), GameObject.Find("Bottom"));
		Host.Frames(3);
		// The first loss drops one life and goes to preStart; the paddle must come back between
		// 0.6 and 0.8 seconds later.
		Assert.Equal(State.preStart, State);
		Assert.Equal("1", Shown("LifeLeft"));
		Host.Run(0.6f);
		Assert.Null(GameObject.FindGameObjectWithTag("paddle"));
		Host.Run(0.2f);
		Assert.NotNull(GameObject.FindGameObjectWithTag("paddle"));
		Launch();

		Host.Contact(GameObject.FindGameObjectWithTag("Ball"), GameObject.Find("Bottom"));
		Host.Frames(3);
		// The second loss goes to Limbo, and the extra-chance panel must show between 1.4 and 1.6
		// seconds later.
		Assert.Equal(State.Limbo, State);
		Host.Run(1.4f);
		Assert.False(manager.endMatchPanel.activeSelf);
		Host.Run(0.2f);
		Assert.True(manager.endMatchPanel.activeSelf);

		Host.Frame();
		// Using the panel's button brings play back, after which two more losses end the game with
		// time frozen.
		manager.endMatchPanel.GetComponent<Button>().onClick.Invoke();
		for (int loss = 0; loss < 2; loss++)
		{
			Launch();
			Host.Contact(GameObject.FindGameObjectWithTag("Ball"), GameObject.Find("Bottom"));
			Host.Frames(3);
		}
		Assert.Equal(State.LostallLifes, State);
		Assert.True(manager.gameOver.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void WinningAnOlderLevelUnlocksNothing ()
	{
		// Winning level 1 when level 3 is already reached must leave gameLevel at 3.
		control.gameLevel = 3; control.currentLevel = 1;
		GameManagerM manager = Match(1);
		Launch();
		Host.Contact(GameObject.FindGameObjectWithTag("Ball"), GameObject.Find("Brick0"));
		Host.Frames(4);
		Assert.True(manager.endGame.activeSelf);
		Assert.Equal(3, control.gameLevel);
	}

	[Fact]
	public void PauseFreezesTimeAndResumeRestoresTheState ()
	{
		GameManagerM manager = Match(1);
		Launch();
		Host.Frame();
		manager.Pause();
		Host.Frame();
		// Time.time must not advance while paused, and Resume must bring back Start and a time
		// scale of 1.
		float frozen = Time.time;
		Host.Frames(5);
		Assert.Equal((State.Pause, 0f, frozen), (State, Time.timeScale, Time.time));
		manager.Resume();
		Assert.Equal((State.Start, 1f), (State, Time.timeScale));
	}

	[Fact]
	public void BreaksScoreWithTheComboAndTheBoardShowsTheMatch ()
	{
		ScoreBoard board = Board();
		control.gmCollected = 4;
		GameManagerM.powerCoreUse = 2;
		GameManagerM.bricks = 17;
		// The combo rises before each score, so the three scores of 100 are multiplied by 2, 3 and
		// 4 for 900, and the combo then shows as "04x".
		for (int i = 0; i < 3; i++) { board.Combo(); board.Score(100); }
		Host.Frame();
		Assert.Equal(("900", "04x", "17", "4", "2"), (Shown("Score"), Shown("Combo"), Shown("GameCount"), Shown("CCCNum"), Shown("PCNum")));
		// Both masks fill to gmCollected divided by 50.
		Assert.Equal(4f / 50, board.darkMask.fillAmount);
		Assert.Equal(4f / 50, board.darkMask2.fillAmount);
	}

	[Fact]
	public void TheComboStopsAtFiftyAndEndsAfterThreeSeconds ()
	{
		ScoreBoard board = Board();
		// Sixty combo steps must stop at 50, and the combo falls back to 01x between 2.9 and 3.1
		// seconds after the last step.
		for (int i = 0; i < 60; i++) board.Combo();
		Host.Frame();
		Assert.Equal("50x", Shown("Combo"));
		Host.Run(2.9f);
		Assert.Equal("50x", Shown("Combo"));
		Host.Run(0.2f);
		Assert.Equal("01x", Shown("Combo"));
	}

	[Fact]
	public void ACoinCaughtByThePaddleCountsAndOneLostDoesNot ()
	{
		GameObject paddle = Make("Paddle", "paddle");
		GameObject caught = Add<Coin>("Coin", "coin").gameObject;
		GameObject lost = Add<Coin>("Coin", "coin").gameObject;
		Host.Contact(caught, paddle);
		Host.Contact(lost, Make("Bottom", "Bottom"));
		Host.Frame();
		Assert.Equal(1, control.gmCollected);
		Assert.False(caught || lost);
		// Only the coin that reaches the bottom should leave an explosion; the caught one adds to
		// gmCollected.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "explosion(Clone)");
	}

	[Fact]
	public void TheEndOfAMatchCountsTheScoreAndPaysGoldOnce ()
	{
		Texts("ScoreText", "GameGold");
		ScoreBoard.matchScore = 120000;
		control.gmCollected = 7; control.abilityB = 2; control.gmMoney = 100; control.currentLevel = 4;
		EndGame end = Add<EndGame>("EndGame");
		// The stars and mining marker start hidden so the checks show what the end screen turns
		// on.
		foreach (GameObject shown in new[] { end.star1, end.star2, end.star3, end.minning }) shown.SetActive(false);
		Host.Frames(60);

		Assert.True(end.star1.activeSelf && end.star2.activeSelf && end.minning.activeSelf);
		Assert.False(end.star3.activeSelf);
		// A score of 120000 earns two of the three stars; gold shown as 34 is added to the 100
		// already held.
		Assert.Equal(("120000", "34", 134), (Shown("ScoreText"), Shown("GameGold"), control.gmMoney));
		control.gmMoney = 0;
		// Clearing the in-memory values and reloading proves the gold and level 4 score were
		// written to both save files.
		scores.lvlScore[4] = 0;
		control.Load();
		scores.Load();
		Assert.Equal((134, 120000), (control.gmMoney, scores.lvlScore[4]));
		end.NextLevel();
		Assert.Equal(5, control.currentLevel);
	}

	[Fact]
	public void LevelsLoadByNumberAndTheMenusLoadTheirScenes ()
	{
		LevelManager levels = Add<LevelManager>();
		GameObject level = Make("Level object");
		Time.timeScale = 0f;
		levels.LoadLevel(3);
		// Loading level 3 sets the scene, the current level and a time scale of 1, destroys the
		// scene object, and keeps control alive.
		Assert.Equal(("Level3", 3, 1f), (SceneManager.GetActiveScene().name, control.currentLevel, Time.timeScale));
		Assert.False(level);
		Assert.True(control);

		Time.timeScale = 0f;
		levels.NextLevel();
		Assert.Equal(("Level4", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
		// RepeatLevel goes back to Level3 even after NextLevel showed Level4.
		levels.RepeatLevel();
		Assert.Equal("Level3", SceneManager.GetActiveScene().name);
		foreach (var (open, scene) in new (System.Action, string)[] { (levels.LevelMenu, "LevelSelect"), (levels.HighScore, "TestGameServices"), (levels.StartScreen, "Start") })
		{
			open();
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
		}
		levels.GameType(2);
		Assert.Equal(2, GameManagerM.gameType);
		levels.Quit();
		Assert.True(Host.quitRequested);
	}

	[Fact]
	public void LevelButtonsUnlockWhenReachedAndTheStoryShowsOnce ()
	{
		UnlockLevel button = Add<UnlockLevel>();
		// One Text serves as both the locked and the unlocked label.
		button.unLockedLevel = button.lockedLevel = Make("Number").AddComponent<Text>();
		button.gameLevel = 2;
		PopUpManager popUp = Add<PopUpManager>();
		popUp.storyPanel.SetActive(false);
		control.gameLevel = 0;
		Host.Frame();
		// With gameLevel 0, button 2 stays locked and shows its number, and the story panel is
		// shown.
		Assert.True(button.lockScreen.activeSelf && !button.ulocked.activeSelf && popUp.storyPanel.activeSelf);
		Assert.Equal("2", button.lockedLevel.text);

		popUp.storyPanel.SetActive(false);
		control.gameLevel = 2;
		Host.Frame();
		// Once level 2 is reached the button unlocks, and the story panel, hidden again above,
		// stays hidden.
		Assert.True(!button.lockScreen.activeSelf && button.ulocked.activeSelf && !popUp.storyPanel.activeSelf);
	}

	[Fact]
	public void AFinishedAdGivesALifeAndRespawns ()
	{
		GameManagerM manager = Match(1);
		Host.Frame();
		// Limbo with the panel open is the state in which the panel button is expected to be
		// interactable.
		GameManagerM.currentGameState = State.Limbo;
		manager.endMatchPanel.SetActive(true);
		Host.Frame();
		Button button = manager.endMatchPanel.GetComponent<Button>();
		Assert.True(button.interactable);

		button.onClick.Invoke();
		// A finished ad gives one life and sets Spwan, and a paddle and ball must exist two frames
		// later.
		Assert.Equal((1, State.Spwan), (GameManagerM.life, State));
		Assert.False(manager.endMatchPanel.activeSelf);
		Host.Frames(2);
		Assert.NotNull(GameObject.FindGameObjectWithTag("paddle"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Ball"));
	}

	[Fact]
	public void SoundSwitchesSetTheMixerAndTheMatchAppliesTheSavedFlags ()
	{
		Make("mScore").AddComponent<Text>();
		Options options = Add<Options>();
		options.SFX = new AudioMixer();
		Host.Frame();
		options.SFXSwitch(false);
		options.MusicSwitch(true);
		// Turning a sound off sets its mixer group to -80 and turning it on sets 0.
		options.SFX.GetFloat("SFX", out float sfx);
		options.SFX.GetFloat("Music", out float music);
		Assert.Equal((false, true, -80f, 0f), (control.sfxOn, control.musicOn, sfx, music));
		Assert.True(options.bSFXOff.activeSelf && !options.bSFXOn.activeSelf && options.bMusicOn.activeSelf);

		control.musicOn = false;
		// A new match applies the saved flags, so with both off here both groups read -80.
		GameManagerM manager = Match();
		Host.Frame();
		manager.sfx.GetFloat("SFX", out sfx);
		manager.sfx.GetFloat("Music", out music);
		Assert.Equal((-80f, -80f), (sfx, music));
	}

	[Fact]
	public void OneMusicPlayerLivesOnAcrossScenes ()
	{
		GameObject first = Make("Music");
		first.AddComponent<MusicPlayer>();
		Add<LevelManager>().LoadLevel(1);
		GameObject second = Make("Music");
		second.AddComponent<MusicPlayer>();
		Host.Frame();
		// The player made before the scene load survives it, and the second player destroys
		// itself.
		Assert.True(first);
		Assert.False(second);
	}
}
