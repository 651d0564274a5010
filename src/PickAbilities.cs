/*
 * Ability shop for four abilities whose owned flags (life, minning, drop, duel) live on
 * GameControl.control. Each purchase method charges a fixed price and sets its flag, Update hides
 * the two objects tied to every owned ability, and Selectball equips an owned ability by writing
 * abilityB.
 */
using UnityEngine;

public class PickAbilities : MonoBehaviour {

	
	public GameObject Pannel, message, message2;
	public GameObject lc, lp, mc, mp, drc, drp, duc, dup;


	// Update is called once per frame
	void Update ()
    {
		// Objects are only ever hidden here, never shown again, so once a flag is set its pair
		// stays off for the life of this screen.
		if (GameControl.control.life)
		{
			lc.SetActive(false);
			lp.SetActive(false);
		}
		if (GameControl.control.minning)
		{
			mc.SetActive(false);
			mp.SetActive(false);
		}
		if (GameControl.control.drop)
		{
			drc.SetActive(false);
			drp.SetActive(false);
		}
		if (GameControl.control.duel)
		{
			duc.SetActive(false);
			dup.SetActive(false);
		}
	}

	public void Selectball (int SWID)
	{
			// SWID 0 to 3 is stored as abilityB 1 to 4; a locked ability shows message and keeps
			// the panel open, and other values do nothing.
			switch (SWID) 
			{
			case 0:
					if (GameControl.control.life)
			{
					GameControl.control.abilityB = SWID + 1;
					Pannel.SetActive (false);
			}
				else
				{
					message.SetActive(true);
				}
				break;

			case 1:
					if (GameControl.control.minning)
			{
					GameControl.control.abilityB = SWID + 1;
					Pannel.SetActive (false);
			}
				else
				{
					message.SetActive(true);
				}
				break;

			case 2:
					if (GameControl.control.drop)
			{
					GameControl.control.abilityB = SWID + 1;
					Pannel.SetActive (false);
			}
			else
				{
					message.SetActive(true);
				}
			break;

			case 3:
					if (GameControl.control.duel)
			{
					GameControl.control.abilityB = SWID + 1;
					Pannel.SetActive (false);
			}
				else
				{
					message.SetActive(true);
				}
				break;
			}
	}

	

	public void LifePurchases () 
	{
		int price = 1000;

		// Prices are 1000, 2000, 4000 and 8000; the owned flag is not checked, and with 800 money
		// this shows message2 and changes nothing.
		if(GameControl.control.gmMoney >= price)
		{
			GameControl.control.gmMoney = GameControl.control.gmMoney - price;
			GameControl.control.life = true;
			GameControl.control.Save();
		}
		else
		{
			message2.SetActive(true);
		}
	}

	public void MinningPurchases () 
	{
		int price = 2000;

		if(GameControl.control.gmMoney >= price)
		{
			GameControl.control.gmMoney = GameControl.control.gmMoney - price;
			GameControl.control.minning = true;
			GameControl.control.Save();
		}
		else
		{
			message2.SetActive(true);
		}
	}

	public void DropPurchases () 
	{
		int price = 4000;

		if(GameControl.control.gmMoney >= price)
		{
			GameControl.control.gmMoney = GameControl.control.gmMoney - price;
			GameControl.control.drop = true;
			GameControl.control.Save();
		}
		else
		{
			message2.SetActive(true);
		}
	}

	public void DuelPurchases () 
	{
		int price = 8000;
		if(GameControl.control.gmMoney >= price)
		{
			GameControl.control.gmMoney = GameControl.control.gmMoney - price;
			GameControl.control.duel = true;
			GameControl.control.Save();
		}
		else
		{
			message2.SetActive(true);
		}
	}
}
