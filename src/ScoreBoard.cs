using UnityEngine;
using UnityEngine.UI;

public class ScoreBoard : MonoBehaviour {

    /*PURPOSE: manipulates data to give the player feed back
    */

    //variables
    public Text bricks, score, modifier, comboT, CCCNum;
    /// <summary>
    /// This is static, so the score is shared by every ScoreBoard, and this class never resets it.
    /// </summary>
    public static int matchScore;
    public int comboMultiplyer = 1;
    public float comboTimer;
    public Image darkMask, darkMask2;
    public Text powerC;

    // Use this for initialization
    void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {

        //Update scores
        CCC();
        BricksLeft();

        // The multiplier falls back to 1 once the 3-second window from the last Combo call has run
        // out.
        if (comboTimer > 0)
        {
            ComboTimer();
        }
        else
        {
            comboMultiplyer = 1;
        }
        ComboStatus();
	}

    //COMABO
    public void Combo()
    {
        // Each call raises the multiplier by one, caps it at 50, and restarts the 3-second window.
        comboMultiplyer++;
        if (comboMultiplyer >= 50)
        {
            comboMultiplyer = 50;
        }
        comboTimer = 3.0f;
    }

    //Score
    public void Score(int points)
    {
        // Points are scaled by the current multiplier, so 10 points at 4x adds 40.
        matchScore += (comboMultiplyer * points);
        score = GameObject.Find("Score").GetComponent<Text>();
        score.text = matchScore.ToString();
    }

    public void BricksLeft()
    {
        //Bricks left
        bricks = GameObject.Find("GameCount").GetComponent<Text>();
        bricks.text = GameManagerM.bricks.ToString();
    }

    private void ComboTimer()
    {
        //Combo Timer loop
        comboTimer -= Time.deltaTime;
    }

    public void ComboStatus()
    {
        //Updating Cobmo
        float comVP = comboMultiplyer;
        // The fill spans 0..1 across the multiplier range up to 50, so 25x fills half. The float
        // copies avoid integer division, which would give 0 below 50.
        darkMask.fillAmount = comVP / 50;
        float comVP2 = comboMultiplyer;
        darkMask2.fillAmount = comVP2 / 50;
        comboT = GameObject.Find("Combo").GetComponent<Text>();

        // Placing zero so score board is constant when updating
        if (comboMultiplyer < 10)
        {
            // Single digits are padded, so 7 shows as "07x" and the text width stays fixed.
            comboT.text = "0" + comboMultiplyer.ToString() + "x";
        }
        else
        {
            comboT.text = comboMultiplyer.ToString() + "x";
        }

    }

    public void CCC()
    {
        //Current Power core use
        int  pCVP = GameManagerM.powerCoreUse;
        CCCNum = GameObject.Find("CCCNum").GetComponent<Text>();
        CCCNum.text = GameControl.control.gmCollected.ToString();
        powerC = GameObject.Find("PCNum").GetComponent<Text>();
        powerC.text = pCVP.ToString();
    }


}
