/*
 * Paddle shop screen for four paddle types, each with a level from 0 to 3 held on
 * GameControl.control. Start and every Update call the four display methods, which switch on each
 * level to show the matching objects and hide the rest. The purchase methods pick a price from the
 * current level and, if gmMoney covers it, unlock the paddle, raise its level by one, subtract the
 * price and save. SelectPaddle equips a paddle by writing paddleType, but only once that paddle is
 * unlocked.
 */
using UnityEngine;


public class PaddlePurchase : MonoBehaviour {


	/// <summary>
	/// Shared by all four purchase methods and written by their switch before the money check; it
	/// starts at 0.
	/// </summary>
	int price;
	public GameObject message, message2;
	public GameObject Pannel;
	

	public GameObject ctrllvl0, ctrllvl1, ctrllvl2, ctrllvl3;
	public GameObject ctrllvlP1, ctrllvlP2, ctrllvlP3;
	public GameObject cc1, cb1;

	public GameObject vl0, vl1, vl2, vl3;
	public GameObject vp1, vp2, vp3;
	public GameObject vc1, vb1;

	public GameObject sl0, sl1, sl2, sl3;
	public GameObject sp1, sp2, sp3;
	public GameObject sc1, sb1;

	public GameObject dl0, dl1, dl2, dl3;
	public GameObject dp1, dp2, dp3;
	public GameObject dc1, db1;


	// Use this for initialization
	void Start ()
	{
		CtrlPaddle();
		VirusPaddle();
		SurgePaddle();
		DDoSPaddle();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Redrawing every frame lets the panels follow a purchase at once without any method
		// asking for a refresh.
		CtrlPaddle();
		VirusPaddle();
		SurgePaddle();
		DDoSPaddle();

	}

	public void SelectPaddle (int paddleID)
	{
			// IDs 1 to 4 map to ctrl, virus, surge and DDoS; a locked paddle shows message and
			// leaves the panel open, and any other ID does nothing.
			switch (paddleID) 
			{
			case 1:
				if(GameControl.control.ctrlPaddleUlocked)
			{
					GameControl.control.paddleType = paddleID;
					Pannel.SetActive (false);
			}
			else
				{
					message.SetActive(true);
				}
			break;

			case 2:
					if(GameControl.control.virusPaddleUnlocked)
			{
					GameControl.control.paddleType = paddleID;
					Pannel.SetActive (false);
			}
				else
				{
					message.SetActive(true);
				}
				break;

			case 3:
					if(GameControl.control.surgePaddleUnlocked)
			{
					GameControl.control.paddleType = paddleID;
					Pannel.SetActive (false);
			}
				else
				{
					message.SetActive(true);
				}
			break;

			case 4:
					if(GameControl.control.ddosPaddleUnlocked)
				{
					GameControl.control.paddleType = paddleID;
					Pannel.SetActive (false);
				}
				else
				{
					message.SetActive(true);
				}
				break;
			}
	}

	public void CtrlPaddle()
	{
		// Level n shows ctrllvl n and, below level 3, ctrllvlP n+1, hiding the others; a level
		// outside 0 to 3 matches no case and changes nothing.
		switch (GameControl.control.ctrlPaddleLevel)
		{
		case 0:
			ctrllvl0.SetActive (true);
			ctrllvl1.SetActive (false);
			ctrllvl2.SetActive (false);
			ctrllvl3.SetActive (false);
			ctrllvlP1.SetActive(true);
			ctrllvlP2.SetActive(false);
			ctrllvlP3.SetActive(false);
			break;

		case 1:
			ctrllvl0.SetActive (false);
			ctrllvl1.SetActive (true);
			ctrllvl2.SetActive (false);
			ctrllvl3.SetActive (false);
			ctrllvlP1.SetActive(false);
			ctrllvlP2.SetActive(true);
			ctrllvlP3.SetActive(false);
			break;

		case 2:
			ctrllvl0.SetActive (false);
			ctrllvl1.SetActive (false);
			ctrllvl2.SetActive (true);
			ctrllvl3.SetActive (false);
			ctrllvlP1.SetActive(false);
			ctrllvlP2.SetActive(false);
			ctrllvlP3.SetActive(true);
			break;

		case 3:
			ctrllvl0.SetActive (false);
			ctrllvl1.SetActive (false);
			ctrllvl2.SetActive (false);
			ctrllvl3.SetActive (true);
			ctrllvlP1.SetActive(false);
			ctrllvlP2.SetActive(false);
			ctrllvlP3.SetActive(false);
			// At the top level no ctrllvlP object is shown and cc1 and cb1 are hidden too; no
			// other case turns them back on.
			cc1.SetActive(false);
			cb1.SetActive(false);
			break;
		}
	}

	public void VirusPaddle()
	{
		// Same layout as CtrlPaddle, with vl objects for levels, vp objects for the second set,
		// and vc1 and vb1 hidden at level 3.
		switch (GameControl.control.virusPaddleLevel)
		{
		case 0:
			vl0.SetActive (true);
			vl1.SetActive (false);
			vl2.SetActive (false);
			vl3.SetActive (false);
			vp1.SetActive(true);
			vp2.SetActive(false);
			vp3.SetActive(false);
			break;

		case 1:
			vl0.SetActive (false);
			vl1.SetActive (true);
			vl2.SetActive (false);
			vl3.SetActive (false);
			vp1.SetActive(false);
			vp2.SetActive(true);
			vp3.SetActive(false);
			break;

		case 2:
			vl0.SetActive (false);
			vl1.SetActive (false);
			vl2.SetActive (true);
			vl3.SetActive (false);
			vp1.SetActive(false);
			vp2.SetActive(false);
			vp3.SetActive(true);
			break;

		case 3:
			vl0.SetActive (false);
			vl1.SetActive (false);
			vl2.SetActive (false);
			vl3.SetActive (true);
			vp1.SetActive(false);
			vp2.SetActive(false);
			vp3.SetActive(false);
			vc1.SetActive(false);
			vb1.SetActive(false);
			break;
		}
	}

	public void SurgePaddle()
	{
		switch (GameControl.control.surgePaddleLevel)
		{
		case 0:
			sl0.SetActive (true);
			sl1.SetActive (false);
			sl2.SetActive (false);
			sl3.SetActive (false);
			sp1.SetActive(true);
			sp2.SetActive(false);
			sp3.SetActive(false);
			break;

		case 1:
			sl0.SetActive (false);
			sl1.SetActive (true);
			sl2.SetActive (false);
			sl3.SetActive (false);
			sp1.SetActive(false);
			sp2.SetActive(true);
			sp3.SetActive(false);
			break;

		case 2:
			sl0.SetActive (false);
			sl1.SetActive (false);
			sl2.SetActive (true);
			sl3.SetActive (false);
			sp1.SetActive(false);
			sp2.SetActive(false);
			sp3.SetActive(true);
			break;

		case 3:
			sl0.SetActive (false);
			sl1.SetActive (false);
			sl2.SetActive (false);
			sl3.SetActive (true);
			sp1.SetActive(false);
			sp2.SetActive(false);
			sp3.SetActive(false);
			sc1.SetActive(false);
			sb1.SetActive(false);
			break;
		}
	}

	public void DDoSPaddle()
	{
		switch (GameControl.control.ddosPaddleLevel)
		{
		case 0:
			dl0.SetActive (true);
			dl1.SetActive (false);
			dl2.SetActive (false);
			dl3.SetActive (false);
			dp1.SetActive(true);
			dp2.SetActive(false);
			dp3.SetActive(false);
			break;

		case 1:
			dl0.SetActive (false);
			dl1.SetActive (true);
			dl2.SetActive (false);
			dl3.SetActive (false);
			dp1.SetActive(false);
			dp2.SetActive(true);
			dp3.SetActive(false);
			break;

		case 2:
			dl0.SetActive (false);
			dl1.SetActive (false);
			dl2.SetActive (true);
			dl3.SetActive (false);
			dp1.SetActive(false);
			dp2.SetActive(false);
			dp3.SetActive(true);
			break;

		case 3:
			dl0.SetActive (false);
			dl1.SetActive (false);
			dl2.SetActive (false);
			dl3.SetActive (true);
			dp1.SetActive(false);
			dp2.SetActive(false);
			dp3.SetActive(false);
			dc1.SetActive(false);
			db1.SetActive(false);
			break;
		}
	}


	public void CtrlPurchases () 
	{
		// Tiers for this paddle are 500, 1000 and 1500 for levels 0, 1 and 2; level 3 has no case.
		switch (GameControl.control.ctrlPaddleLevel)
		{
		case 0:
			price = 500;
			break;

		case 1:
			price = 1000;
			break;

		case 2:
			price = 1500;
			break;
		}

		// Example: at level 1 with 1200 money the price is 1000, so the level becomes 2 and money
		// 200; with 900 money message2 is shown and nothing changes.
		if(GameControl.control.gmMoney >= price)
		{
			// The first purchase is what unlocks the paddle for SelectPaddle; later ones set the
			// flag again.
			GameControl.control.ctrlPaddleUlocked = true;
			GameControl.control.ctrlPaddleLevel += 1;
			GameControl.control.gmMoney = GameControl.control.gmMoney - price;
			// Save follows each successful purchase; a failed one saves nothing.
			GameControl.control.Save();
		}
		else
		{
			message2.SetActive(true);
		}
	}

	public void VirusPurchases () 
	{
		// Virus tiers are 1000, 2000 and 3000, double the ctrl prices.
		switch (GameControl.control.virusPaddleLevel)
		{
		case 0:
			price = 1000;
			break;

		case 1:
			price = 2000;
			break;

		case 2:
			price = 3000;
			break;
		}

		if(GameControl.control.gmMoney >= price)
		{
			GameControl.control.virusPaddleUnlocked = true;
			GameControl.control.virusPaddleLevel += 1;
			GameControl.control.gmMoney = GameControl.control.gmMoney - price;
			GameControl.control.Save();
		}
		else
		{
			message2.SetActive(true);
		}
	}

	public void SurgePurchases () 
	{
		// Surge tiers are 1500, 3000 and 4500.
		switch (GameControl.control.surgePaddleLevel)
		{
		case 0:
			price = 1500;
			break;

		case 1:
			price = 3000;
			break;

		case 2:
			price = 4500;
			break;
		}

		if(GameControl.control.gmMoney >= price)
		{
			GameControl.control.surgePaddleUnlocked = true;
			GameControl.control.surgePaddleLevel += 1;
			GameControl.control.gmMoney = GameControl.control.gmMoney - price;
			GameControl.control.Save();
		}
		else
		{
			message2.SetActive(true);
		}
	}

	public void DDoSPurchases () 
	{
		// DDoS tiers are 2000, 4000 and 6000.
		switch (GameControl.control.ddosPaddleLevel)
		{
		case 0:
			price = 2000;
			break;

		case 1:
			price = 4000;
			break;

		case 2:
			price = 6000;
			break;
		}
		if(GameControl.control.gmMoney >= price)
		{
			GameControl.control.ddosPaddleUnlocked = true;
			GameControl.control.ddosPaddleLevel += 1;
			GameControl.control.gmMoney = GameControl.control.gmMoney - price;
			GameControl.control.Save();
		}
		else
		{
			message2.SetActive(true);
		}
	}
}
