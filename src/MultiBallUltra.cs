/*
 * Controls a ball with no launch step. On a "Breakable" hit it may spawn another ball prefab, with
 * odds taken from the saved surge ball level. Bottom and paddle contacts behave as on the other
 * balls.
 */
using UnityEngine;

public class MultiBallUltra : MonoBehaviour {

	public GameObject ball;
	public GameObject explosion;
	public Rigidbody2D rb;
	public float speed = 8f;

	public int BallLevel = 100;


	void Start ()
	{
		// For surge levels 1, 2 and 3 the odds per hit are 1 in 35, 30 or 25. Otherwise the
		// inspector value, or a default of 100, gives 1 in 100.
		switch (GameControl.control.surgeballLevel)
		{
		case 1:
			BallLevel = 35;
			break;
		case 2:
			BallLevel = 30;
			break;
		case 3:
			BallLevel = 25;
			break;


		}
		rb = GetComponent<Rigidbody2D>();
	}

	void Update ()
	{

	}

	void OnCollisionEnter2D (Collision2D col)
	{
		Vector2 tweak = new Vector2 (Random.Range(-0.75f,0.75f), Random.Range(0.75f, -0.75f));

		if (rb.velocity.y < 2f && rb.velocity.y > -2f )
		{
			rb.velocity = new Vector2 (2f, -8f);
		}

		if (col.gameObject.tag == "Bottom") 
		{
			Destroy (this.gameObject);

			GameObject USBexplosion = Instantiate (explosion, transform.position, Quaternion.identity);


		}

		if (col.gameObject.tag == "Breakable") 
		{
			int BallType = Random.Range (0, BallLevel);

			// The match value is 3, so BallLevel must be above 3 for a split to be possible at
			// all.
			if (BallType == 3) 
			{
				Split ();
			}
		}

		if (col.gameObject.tag == "paddle") 
		{
			float xHit = hitFactor (transform.position, col.transform.position, col.collider.bounds.size.x);
			Vector2 EBdir = new Vector2 (xHit, 1).normalized;
			GetComponent<Rigidbody2D>().velocity = EBdir * speed;

		}
	}

	float hitFactor (Vector2 ballPos, Vector2 racketPos, float racketWidth)
	{
		return (ballPos.x - racketPos.x) / racketWidth; 

	}

	void Split()
	{
		// The new ball starts at this ball's position with a fixed velocity of (2, 6), so it moves
		// up and to the right.
		GameObject multiBall = Instantiate (ball, this.transform.position, Quaternion.identity);
		multiBall.GetComponent<Rigidbody2D> ().velocity = new Vector3 (2f, 6f, 0f);

	}

}
