using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows gold and power core counts, looking up the Text objects again every frame.
/// </summary>
public class Gold : MonoBehaviour {

	public Text CC;
	public Text PC;
	private int gmPC;
	private int gmGold;
	
	// Update is called once per frame
	void Update () {
		
		gmGold = GameControl.control.gmMoney;
		//display text equals control.text
        CC = GameObject.Find("MoneyNum").GetComponent<Text>();
        CC.text = gmGold.ToString();
		
		//PowerCore
		gmPC = GameControl.control.powerCore;
		PC = GameObject.Find("PCNum").GetComponent<Text>();
		PC.text = gmPC.ToString();
	}
}
