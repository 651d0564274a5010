/*
 * Destroys itself on any collision; touching Bottom also ends the game through LostallLifes.
 */
using UnityEngine;

public class DatabrickMove : MonoBehaviour
{
	
	public void OnCollisionEnter2D(Collision2D col)
    {
		if (col.gameObject.tag == "Bottom")
		{
			GameManagerM.currentGameState = GameManagerM.GameState.LostallLifes;
		}
        
        Destroy(gameObject);
    }
}
