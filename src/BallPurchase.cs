/*
 * Runs the ball selection and upgrade shop against the shared GameControl.control object.
 * Selectball equips a ball only if its unlock flag is set, and shows message otherwise. Update
 * calls Virusball, Surgeball and DDoSball every frame, so the level objects always follow the
 * current levels with no explicit refresh after a purchase. Each purchase method sets price from
 * the ball's current level. If gmMoney covers that price, it sets the unlock flag, raises the
 * level, deducts the money and calls Save right away; otherwise it shows message2.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BallPurchase : MonoBehaviour {
	/// <summary>
	/// Written by whichever purchase method ran last and kept between calls because it is a field.
	/// </summary>
	private int price;
	public GameObject message;
	public GameObject message2;
	public GameObject Pannel;
	public GameObject vl0;
	public GameObject vl1;
	public GameObject vl2;
	public GameObject vl3;
	public GameObject vt1;
	public GameObject vp1;
	public GameObject vp2;
	public GameObject vp3;
	public GameObject vc1;
	public GameObject vb1;
	public GameObject sl0;
	public GameObject sl1;
	public GameObject sl2;
	public GameObject sl3;
	public GameObject st1;
	public GameObject sp1;
	public GameObject sp2;
	public GameObject sp3;
	public GameObject sc1;
	public GameObject sb1;
	public GameObject dl0;
	public GameObject dl1;
	public GameObject dl2;
	public GameObject dl3;
	public GameObject dt1;
	public GameObject dp1;
	public GameObject dp2;
	public GameObject dp3;
	public GameObject dc1;
	public GameObject db1;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// All three run every frame, so a level changed by a purchase shows up on the next frame.
		Virusball();
		Surgeball();
		DDoSball();
	}

	/// <summary>
	/// ballID 0 to 3 is checked against the ctrl, virus, surge and ddos unlock flags. Any other
	/// value matches no case and changes nothing.
	/// </summary>
	public void Selectball(int ballID)
	{

		switch (ballID)
		{
			case 0:
					// In GameControl this flag starts true, and neither Save nor Load touches it.
					if (GameControl.control.ctrlballUlocked)
					{
						// The ID is stored as given; GameManagerM passes ballType to
						// spawner.BallSpwan at each spawn.
						GameControl.control.ballType = ballID;
						Pannel.SetActive(false);
					}
					else
					{
						// Only ever activated here; nothing in this class hides message again.
						message.SetActive(true);
					}
					break;

			case 1:
					if (GameControl.control.virusballUnlocked)
					{
						GameControl.control.ballType = ballID;
						Pannel.SetActive(false);
					}
					else
					{
						message.SetActive(true);
					}
					break;

			case 2:
					if (GameControl.control.surgeballUnlocked)
					{
						GameControl.control.ballType = ballID;
						Pannel.SetActive(false);
					}
					else
					{
						message.SetActive(true);
					}
					break;
			case 3:
					if (GameControl.control.ddosballUnlocked)
					{
						GameControl.control.ballType = ballID;
						Pannel.SetActive(false);
					}
					else
					{
						message.SetActive(true);
					}
					break;
		}
	}
	
	/// <summary>
	/// For levels 0 to 2, exactly one of vl0–vl3 is active and vp(level+1) is the only vp shown. At
	/// level 3 no vp is shown. A level outside 0 to 3 matches no case and leaves every object as it
	/// was.
	/// </summary>
	public void Virusball(){
		switch(GameControl.control.virusballLevel){
			case 0:
					vl0.SetActive(true);
					vl1.SetActive(false);
					vl2.SetActive(false);
					vl3.SetActive(false);
			
					vp1.SetActive(true);
					vp2.SetActive(false);
					vp3.SetActive(false);
					break;
				
			case 1:
					vl0.SetActive(false);
					vl1.SetActive(true);
					vl2.SetActive(false);
					vl3.SetActive(false);
			
					vp1.SetActive(false);
					vp2.SetActive(true);
					vp3.SetActive(false);
					break;
				
			case 2:
					vl0.SetActive(false);
					vl1.SetActive(false);
					vl2.SetActive(true);
					vl3.SetActive(false);
			
					vp1.SetActive(false);
					vp2.SetActive(false);
					vp3.SetActive(true);
					break;
				
			case 3:
					vl0.SetActive(false);
					vl1.SetActive(false);
					vl2.SetActive(false);
					vl3.SetActive(true);
			
					vp1.SetActive(false);
					vp2.SetActive(false);
					vp3.SetActive(false);
			
					// Only the max level hides vt1, vc1 and vb1, and no case turns them back on.
					vt1.SetActive(false);
					vc1.SetActive(false);
					vb1.SetActive(false);
					break;
		}
	}

	/// <summary>
	/// Same pattern as Virusball, driven by surgeballLevel and applied to the s objects.
	/// </summary>
	public void Surgeball(){
		switch(GameControl.control.surgeballLevel){
			case 0:
					sl0.SetActive(true);
					sl1.SetActive(false);
					sl2.SetActive(false);
					sl3.SetActive(false);
			
					sp1.SetActive(true);
					sp2.SetActive(false);
					sp3.SetActive(false);
					break;
				
			case 1:
					sl0.SetActive(false);
					sl1.SetActive(true);
					sl2.SetActive(false);
					sl3.SetActive(false);
			
					sp1.SetActive(false);
					sp2.SetActive(true);
					sp3.SetActive(false);
					break;
				
			case 2:
					sl0.SetActive(false);
					sl1.SetActive(false);
					sl2.SetActive(true);
					sl3.SetActive(false);
			
					sp1.SetActive(false);
					sp2.SetActive(false);
					sp3.SetActive(true);
					break;
				
			case 3:
					sl0.SetActive(false);
					sl1.SetActive(false);
					sl2.SetActive(false);
					sl3.SetActive(true);
			
					sp1.SetActive(false);
					sp2.SetActive(false);
					sp3.SetActive(false);
			
					st1.SetActive(false);
					sc1.SetActive(false);
					sb1.SetActive(false);
					break;
		}
	}

	/// <summary>
	/// Same pattern as Virusball, driven by ddosballLevel and applied to the d objects.
	/// </summary>
	public void DDoSball(){
		switch(GameControl.control.ddosballLevel){
			case 0:
					dl0.SetActive(true);
					dl1.SetActive(false);
					dl2.SetActive(false);
					dl3.SetActive(false);
			
					dp1.SetActive(true);
					dp2.SetActive(false);
					dp3.SetActive(false);
					break;
				
			case 1:
					dl0.SetActive(false);
					dl1.SetActive(true);
					dl2.SetActive(false);
					dl3.SetActive(false);
			
					dp1.SetActive(false);
					dp2.SetActive(true);
					dp3.SetActive(false);
					break;
				
			case 2:
					dl0.SetActive(false);
					dl1.SetActive(false);
					dl2.SetActive(true);
					dl3.SetActive(false);
			
					dp1.SetActive(false);
					dp2.SetActive(false);
					dp3.SetActive(true);
					break;
				
			case 3:
					dl0.SetActive(false);
					dl1.SetActive(false);
					dl2.SetActive(false);
					dl3.SetActive(true);
			
					dp1.SetActive(false);
					dp2.SetActive(false);
					dp3.SetActive(false);
			
					dt1.SetActive(false);
					dc1.SetActive(false);
					db1.SetActive(false);
					break;
		}
	}

	/// <summary>
	/// Price rises with the level: 1000 at level 0, 2000 at level 1, 3000 at level 2. Example:
	/// level 1 with gmMoney 2500 costs 2000, so the level becomes 2 and 500 is left, then saved.
	/// </summary>
	public void VirusPurchases () {
		switch(GameControl.control.virusballLevel){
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
		// An exact amount is enough: gmMoney 1000 buys the level 0 upgrade and leaves 0.
		if(GameControl.control.gmMoney >= price){
			// Any purchase sets the unlock flag, so the first purchase is what lets Selectball
			// accept ball 1.
			GameControl.control.virusballUnlocked = true;
			GameControl.control.virusballLevel ++;
			GameControl.control.gmMoney -= price;
			// Saves at once, so the new level and the deducted money persist together.
			GameControl.control.Save();
		}else{
			message2.SetActive(true);
		}
	}

	/// <summary>
	/// Surge prices are 3000, 6000 and 9000 for levels 0, 1 and 2.
	/// </summary>
	public void SurgePurchases () {
		switch(GameControl.control.surgeballLevel){
			case 0:
				price = 3000;
				break;
			case 1:
				price = 6000;
				break;
			case 2:
				price = 9000;
				break;
		}
		if(GameControl.control.gmMoney >= price){
			GameControl.control.surgeballUnlocked = true;
			GameControl.control.surgeballLevel ++;
			GameControl.control.gmMoney -= price;
			GameControl.control.Save();
		} 
		else{
			message2.SetActive(true);
		}
	}

	/// <summary>
	/// DDoS prices are 2000, 4000 and 6000 for levels 0, 1 and 2.
	/// </summary>
	public void DDoSPurchases () {
		switch(GameControl.control.ddosballLevel){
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
		if(GameControl.control.gmMoney >= price){
			GameControl.control.ddosballUnlocked = true;
			GameControl.control.ddosballLevel ++;
			GameControl.control.gmMoney -= price;
			GameControl.control.Save();
		} else{
			message2.SetActive(true);
		}
	}
}
