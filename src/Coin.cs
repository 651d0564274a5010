/*
 * Counts a coin in gmCollected and spawns explosion when the paddle touches it; removes the coin
 * when it touches Bottom.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	
	public GameObject explosion;
	
	//Collecting
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag == "paddle")
		{
			GameControl.control.gmCollected +=1;
			Destroy(gameObject);
			GameObject explode = Instantiate(explosion, transform.position, Quaternion.identity);
		}
		
		if(col.gameObject.tag == "Bottom")
		{
			Destroy(gameObject);
		}
	}
}
