/*
 * Destroys this object on its first 2D collision with anything.
 */
using UnityEngine;

public class PlasmaLaser : MonoBehaviour {

    void OnCollisionEnter2D (Collision2D col)
    {
		Destroy(gameObject);
	}

}
