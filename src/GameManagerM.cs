/*
 * Runs one match as a state machine that Update steps through once per frame. Pregame resets match
 * values, spends power cores and fills the labels, then goes straight to Spwan. Spwan creates the
 * paddle and ball and waits in preStart. In Start it counts balls, checks bricks and handles a
 * lost life, with Restart or ExtraChance changing the state after a delay. currentGameState is
 * static, so other scripts such as DatabrickMove can switch it directly. BrickCount runs after
 * every state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class GameManagerM : MonoBehaviour
{
	//The Various states of the game

	public enum GameState { Pregame, Spwan, preStart, Start, Pause, Win, LostallLifes, Limbo }


	public static int gameType = 1;

	//States

	public static GameState currentGameState;
	/// <summary>
	/// Set by Pregame, preStart, Start and LostallLifes but not by Pause, so Resume returns to the
	/// last state before the pause.
	/// </summary>
	public GameState preGameState;



	

	//Brick
	public static int bricks;

	//GameType
	public static int modifier;

	//Brick time reward
	public static int bricksDestroyed;

	//ball count
	public static int Balls;

	//Life Count
	public static int life = 0;

	//LifeboardText
	public Text lifeNum;
	public Text CCCNum;
	public Text PCNum;

	//Level
	public static int gameLevel;

	//use power Core
	public static int powerCoreUse;

	//Paddle Boom
	public static bool paddleBoom;

	//Win Condition
	public bool Win;

	//Power UPS
	public static bool gunsOut;
	public static bool Ultra;
	public static bool large;
	public static bool AMBall;
	public static bool slowP;

	//Spwan
	public Spawner spawner;

	//Pannels
	public GameObject endMatchPanel;
	public GameObject endGame;
	public GameObject gameOver;

	//SFX
	public AudioMixer sfx;
	/// <summary>
	/// on is never assigned, so it stays 0; off is -80.
	/// </summary>
	private float off = -80f;
	private float on;
	private bool waitSwitch;
	public bool extraChance = true;

    // Use this for initialization
    void Start()
    {
		if (GameControl.control.sfxOn)
		{
			// The mixer needs exposed parameters named SFX and Music.
			sfx.SetFloat ("SFX", on);
		}else
		{
			sfx.SetFloat ("SFX", off);
		}
		if (GameControl.control.musicOn)
		{
			sfx.SetFloat ("Music", on);
		}else
		{
			sfx.SetFloat ("Music", off);
		}

        currentGameState = GameState.Pregame;

        spawner = FindObjectOfType(typeof(Spawner)) as Spawner;
    }

    // Update is called once per frame
    void Update()
    {

        switch (currentGameState)
        {
            case GameState.Pregame:

				
				powerCoreUse = 0;
				ScoreBoard.matchScore = 0;
				if (GameControl.control.abilityB == 1)
				{
					// life counts the lives left after the current one, and the labels show life +
					// 1. abilityB 1 adds one spare.
					life = 1;
				}else
				{
					life = 0;
				}
				if (GameControl.control.paddleType == 0)
				{
					//Do nothing
				}else
				{
					// A non-zero paddleType costs one power core, plus a second when abilityB is 4
					// and one remains. Example: 3 cores with abilityB 4 leaves 1, and powerCoreUse
					// is 2.
					if(GameControl.control.powerCore > 0)
					{
						GameControl.control.powerCore -=1;
						powerCoreUse++;
						if (GameControl.control.powerCore > 0 && GameControl.control.abilityB == 4)
						{
							GameControl.control.powerCore -=1;
							powerCoreUse++;
						}
					}
					
				}

				modifier = 1;
				Win = false;



                GameControl.control.gmCollected = 0;
                
				// Looked up by name, so objects named LifeLeft, CCCNum and PCNum must exist in the
				// scene.
				lifeNum = GameObject.Find("LifeLeft").GetComponent<Text>();
				lifeNum.text = life.ToString();
                CCCNum = GameObject.Find("CCCNum").GetComponent<Text>();
				CCCNum.text = GameControl.control.gmCollected.ToString();
				PCNum = GameObject.Find("PCNum").GetComponent<Text>();
				PCNum.text = GameControl.control.powerCore.ToString();
				
				
                
                preGameState = currentGameState;

                currentGameState = GameState.Spwan;
                
                
				break;

            case GameState.Spwan:

                paddleBoom = false;
                // Restart also leads back here, so each life gets a new paddle and ball.
                spawner.PaddleSpawn();
                spawner.BallSpwan(GameControl.control.ballType);

                currentGameState = GameState.preStart;
				int temp = life + 1;
				lifeNum = GameObject.Find("LifeLeft").GetComponent<Text>();
				lifeNum.text = temp.ToString();
				
                break;

            //IDLE time before start
            case GameState.preStart:
                Time.timeScale = 1f;
                preGameState = currentGameState;
                break;

            case GameState.Start:
                preGameState = currentGameState;
                Balls = GameObject.FindGameObjectsWithTag("Ball").Length;
                
                // Uses bricks as counted at the end of the previous frame, so a win is only found
                // while in Start.
                GameTypeBreak();
                
				
                // Example: life 0 and the last ball is lost, so life becomes -1 and the label
                // shows 0. With extraChance set, the state goes to Limbo; a second loss goes to
                // LostallLifes.
                if (Balls <= 0)
                {
					life--;

	                paddleBoom = true;
					int temp2 = life + 1;
					lifeNum = GameObject.Find("LifeLeft").GetComponent<Text>();
					lifeNum.text = temp2.ToString();

                    if (life >= 0)
                    {
                        

                        // Goes to preStart now and back to Spwan after 0.7 seconds.
                        Restart();
                    }


                    else
                    {
						if(extraChance)
						{
							currentGameState = GameState.Limbo;
							// Limbo matches no case, so nothing but BrickCount runs until other
							// code changes the state. The panel appears after 1.5 seconds and
							// extraChance is cleared.
							StartCoroutine(ExtraChance());
							
						}else
						{
							currentGameState = GameState.LostallLifes; 	
						}

                    }
                }
                break;

            

            case GameState.LostallLifes:
                preGameState = currentGameState;

                gameOver.SetActive(true);

                Time.timeScale = 0f;
                break;

            case GameState.Pause:
                
                Time.timeScale = 0f;
                break;

            case GameState.Win:
                
                if (Win)
                {
                    // gameLevel only advances when the player is on the highest unlocked level, so
                    // replaying an earlier level unlocks nothing.
                    if (GameControl.control.currentLevel == GameControl.control.gameLevel)
                    {
                        GameControl.control.gameLevel++;
                        Win = false;
                    }

                    // Runs every frame while in Win, keeping endGame shown and time frozen.
                    endGame.SetActive(true);
                    Time.timeScale = 0f;
                }

                
                break;


        }
		BrickCount();
    }


	void BrickCount()
	{
		bricks = GameObject.FindGameObjectsWithTag("Breakable").Length;
		
	}

	void Restart()
    {
        currentGameState = GameState.preStart;
        StartCoroutine(Delay());
    }

	IEnumerator ExtraChance()
	{
		yield return new WaitForSeconds(1.5f);
		endMatchPanel.SetActive(true);
		
		extraChance = false;
	}

	public void GameTypeBreak ()
	{
		//Breakout Code
		//checks whether there are anymore bricks
		if (bricks <= 0)
        {
            Win = true;
            currentGameState = GameState.Win;
        }
	}
    IEnumerator Delay()
    {
        // WaitForSeconds uses scaled time, so with timeScale at 0 the respawn waits until time
        // runs again.
        yield return new WaitForSeconds(.7f);
        
        currentGameState = GameState.Spwan;
    }

	public void Pause ()
	{
		// Update sets timeScale to 0 on the next frame. preGameState is left unchanged so Resume
		// can restore it.
		currentGameState = GameState.Pause;
	}
	public void Resume ()
	{
		Time.timeScale = 1f;
		currentGameState = preGameState;	
	}
}
