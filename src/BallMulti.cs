/*
 * Gives a ball with no launch step the same collision rules as the main ball. It moves only by the
 * velocity its Rigidbody2D already has. A too-flat path is reset to (2, -8), "Bottom" destroys it
 * with an explosion, and a paddle hit aims it by the hit offset.
 */
using UnityEngine;

public class BallMulti : MonoBehaviour 
{

	public GameObject ball;
	public GameObject explosion;
	public Rigidbody2D rb;
	public float speed = 8f;
	public int ballLevel = 1;

	void Start ()
	{
		rb = GetComponent<Rigidbody2D>();
	}

	void Update ()
	{
		

	}

	void OnCollisionEnter2D (Collision2D col)
	{
		if (rb.velocity.y < 2f && rb.velocity.y > -2f )
		{
			rb.velocity = new Vector2 (2f, -8f);
		}

		Vector2 tweak = new Vector2 (Random.Range(-0.75f,0.75f), Random.Range(0.75f, -0.75f));

		if (col.gameObject.tag == "Bottom") 
		{
			Destroy(this.gameObject);

			GameObject NRGexplosion = Instantiate (explosion, this.transform.position, Quaternion.identity);
		}

		if (col.gameObject.tag == "paddle") 
		{
			// The offset from the paddle centre is divided by the paddle width, so hitting further
			// out gives a sharper angle.
			float xHit = hitFactor (transform.position, col.transform.position, col.collider.bounds.size.x);
			Vector2 EBdir = new Vector2 (xHit, 1).normalized;
			GetComponent<Rigidbody2D>().velocity = EBdir * speed;

		}
	}

	float hitFactor (Vector2 ballPos, Vector2 racketPos, float racketWidth)
	{
		return (ballPos.x - racketPos.x) / racketWidth; 

	}
}
