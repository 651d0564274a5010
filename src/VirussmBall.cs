/*
 * Gives each spawned instance a lifetime from GameControl.control.virusPaddleLevel, 3, 5 or 8
 * seconds for levels 1 to 3, then destroys it and leaves an explosion at its last position; other
 * levels start no timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VirussmBall : MonoBehaviour
{
    float TTD;
    public GameObject explosion;
    // Start is called before the first frame update
    void Start()
    {
        switch(GameControl.control.virusPaddleLevel)
        {
            case 1:
                TTD = 3;
                StartCoroutine(Explode());
                break;

            case 2:
                TTD = 5;
                StartCoroutine(Explode());
                break;

            case 3:
                TTD = 8;
                StartCoroutine(Explode());
                break;

        }
        
    }

    IEnumerator Explode()
    {
        yield return new WaitForSeconds(TTD);
        Destroy(gameObject);
        GameObject explosionclone = Instantiate(explosion, transform.position, Quaternion.identity);
    }


}
