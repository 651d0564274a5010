/*
 * Both 2D contact handlers are empty, so touching this object does nothing.
 */
using UnityEngine;


public class LoseCollider : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D trigger)
    {
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
    }

}
