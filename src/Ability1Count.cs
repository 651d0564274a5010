using UnityEngine;
using UnityEngine.UI;


public class Ability1Count : MonoBehaviour {



	public Image darkMask;
	public UnityEngine.UI.Text PCNum;

	// Use this for initialization
	void Start () {
		// Looks up the label by scene name on each call, so the scene needs an object named
		// "PCNum" with a Text.
		PCNum = GameObject.Find ("PCNum").GetComponent<UnityEngine.UI.Text>();
		PCNum.text = GameControl.control.powerCore.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		// The mask covers the button whenever no power cores remain.
		if (GameControl.control.powerCore > 0)
		{
			darkMask.enabled = false;
		}else
		{
			darkMask.enabled = true;
		}
	}

	public void Fire()
	{
		// Spends a core only while one remains, so the count never goes below zero.
		if (GameControl.control.powerCore > 0)
			GameControl.control.powerCore--;
		PCNum = GameObject.Find ("PCNum").GetComponent<UnityEngine.UI.Text>();
		PCNum.text = GameControl.control.powerCore.ToString();
		if (GameControl.control.powerCore <= 0)
		{
			darkMask.enabled = true;
		}


	}


}
