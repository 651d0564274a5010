/*
 * Animates the end-of-match score, awards stars and gold, then banks the reward once. Update
 * counts up in steps of 3333 toward ScoreBoard.matchScore, stopping after it passes the stored
 * score. Crossing 50000, 100000 and 150000 each adds 5 gold once.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGame : MonoBehaviour {

	public int scoreStored;
	public float scoreCount;
	public int scoreAdd;
	private int gold;
	private int goldF;
	private int finalGold;
	private Text scoreText;
	private Text goldText;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject minning;
	private int oneTime;
	private bool check1 =false;
	private bool check2 =false;
	private bool check3 =false;


	// Use this for initialization
	void Start () {
		scoreStored = ScoreBoard.matchScore;
		scoreCount = 0;
		scoreAdd = 0;
		gold = 0;
	}
	
	// Update is called once per frame
	void Update () {

		goldText = GameObject.Find("GameGold").GetComponent<Text>();
		goldText.text = goldF.ToString();
		
		// Example: scoreStored 60000. The 16th step reaches 53328, which passes 50000, so star1
		// shows and 5 gold is added. Counting ends at 63327, and then AddGold resets the text to
		// 60000.
		if (scoreAdd <= scoreStored )
		{
			scoreAdd = scoreAdd + 3333;
			scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
			scoreText.text = scoreAdd.ToString();
			
			if (scoreAdd > 50000 && check1 == false)
			{
				star1.SetActive(true);
				gold = gold + 5;
				check1 = true;
			}
			if (scoreAdd > 100000)
			{
				star2.SetActive(true);
				if (check2 == false)
				{
					star1.SetActive(true);
					gold = gold + 5;
					check2 = true;
				}
			}
			if (scoreAdd > 150000)
			{
				star3.SetActive(true);
				if (check3 == false)
				{
					star1.SetActive(true);
					gold = gold + 5;
					check3 = true;	
				}
				
				
			}
		}
		else
		{
			AddGold();
		}


	}

	public void AddGold ()
	{

		// oneTime makes the reward apply once, even though Update keeps calling AddGold every
		// frame.
		if(oneTime == 0)
		{
			SavedScore.score.Save(scoreStored);
			scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
		    scoreText.text = scoreStored.ToString();

			int temp = GameControl.control.gmCollected + gold;
			if (GameControl.control.abilityB == 2)
			{
				// Doubles the whole reward: 7 coins plus 10 star gold gives 17, which becomes 34.
				temp *= 2;
				minning.SetActive(true);
			}
			goldF = temp;

			GameControl.control.gmMoney = temp + GameControl.control.gmMoney;
			GameControl.control.Save();
			oneTime++;
		}
		

		
	}

	public void NextLevel()
	{
		GameControl.control.currentLevel ++;
	}
}
