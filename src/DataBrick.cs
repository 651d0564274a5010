/*
 * Destroys this object on its first collision with anything.
 */
using UnityEngine;

public class DataBrick : MonoBehaviour {
	void OnCollisionEnter2D(Collision2D col){
			Destroy(gameObject);
	}
}
