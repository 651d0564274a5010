using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sparcks : MonoBehaviour {

    public GameObject sparcks;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {

        StartCoroutine(GameTimer());
	}

    /// <summary>
    /// This hides the sparcks object seven seconds after the coroutine starts.
    /// </summary>
    private IEnumerator GameTimer()
    {
        yield return new WaitForSeconds(7f);
        sparcks.SetActive(false);
    }
}
