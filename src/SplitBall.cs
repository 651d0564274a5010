/*
 * Controls a paddle-launched ball that can spawn an extra ball on a "Breakable" hit. The odds come
 * from the saved surge ball level. Launching, flat-path correction, bottom destruction and paddle
 * aiming work as on the main ball.
 */
using UnityEngine;

public class SplitBall : MonoBehaviour 
{

	private GameObject paddle;
	private Vector3 paddleToBallVector;
	private bool hasStarted = false;

	public GameObject ball;
	public GameObject explosion;
	public GameManagerM gameManager;
	public Rigidbody2D rb;
	public float speed = 8f;
	public int BallLevel = 100;




	void Start ()
	{
		paddle = GameObject.FindGameObjectWithTag ("paddle");
		paddleToBallVector = this.transform.position - paddle.transform.position;
		rb = GetComponent<Rigidbody2D>();
		// For levels 1, 2 and 3 the match on 1 comes once in 35, 30 or 25 hits. Any other level
		// keeps the inspector value, or the default of 100.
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


	}

	void Update ()
	{
		if (!hasStarted) 
		{
			//Lock the ball relative to the paddle
			this.transform.position = paddle.transform.position + paddleToBallVector;
			//Wait for a mouse press to launch
			if (Input.GetMouseButtonUp (0)) 
			{
				rb.velocity = new Vector2 (2f, 8f);
				hasStarted = true;
				GameManagerM.currentGameState = GameManagerM.GameState.Start;
			}
		}

	}

	void OnCollisionEnter2D (Collision2D col)
	{
		Vector2 tweak = new Vector2 (Random.Range(-0.75f,0.75f), Random.Range(0.75f, -0.75f));

		if (rb.velocity.y < 2f && rb.velocity.y > -2f )
		{
			rb.velocity = new Vector2 (2f, -8f);
		}

		if (col.gameObject.tag == "Breakable") 
		{
			// Each breakable contact rolls again, so several splits can happen in a row. Every
			// spawned ball comes from the ball prefab, not from this object.
			int BallType = Random.Range(0,BallLevel);
			if(BallType == 1)
			{
				Split ();
			}

		}

		if (col.gameObject.tag == "Bottom") 
		{
			Destroy(this.gameObject);
			GameObject USBexplosion = Instantiate(explosion, transform.position, Quaternion.identity);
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
		// The copy starts at this ball's position with a fixed velocity of (2, 6), independent of
		// this ball's own velocity.
		GameObject multiBall = Instantiate (ball, this.transform.position, Quaternion.identity);
		multiBall.GetComponent<Rigidbody2D> ().velocity = new Vector3 (2f, 6f, 0f);

	}

}
