/*
 * Each collision sends this object straight up at 10 units per second; touching an object tagged
 * Top destroys it and spawns two multiBall copies falling at -8 with 2 units of sideways drift
 * each way.
 */
using UnityEngine;

public class PlasmaUltra : MonoBehaviour {

    public GameObject multiBall;
    void OnCollisionEnter2D(Collision2D col)
    {
        // Boost player to the top
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 10f);

        if (col.gameObject.tag == "Top")
        {
            Destroy(this.gameObject);
            // Destroy takes effect at the end of the frame, so the spawn still reads this object's
            // current position.
            MultiBall();
        }
    }

    private void MultiBall()
    {
        GameObject right = Instantiate(multiBall, this.transform.position, Quaternion.identity);
        right.GetComponent<Rigidbody2D>().velocity = new Vector3(2, -8, 0);

        GameObject left = Instantiate(multiBall, this.transform.position, Quaternion.identity);
        left.GetComponent<Rigidbody2D>().velocity = new Vector3(-2, -8, 0);
    }
}
