/*
 * Removes its own object 0.03 seconds after Start, using a coroutine that waits and then destroys
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class killBoomBox : MonoBehaviour {

	float TTD;

	// Use this for initialization
	void Start () {
		TTD = 0.03f;
		StartCoroutine (Explode());
	}

	IEnumerator Explode()
	{
		yield return new WaitForSeconds (TTD);
		Destroy (this.gameObject);

	}

}
