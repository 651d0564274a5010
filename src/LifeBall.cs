/*
 * Controls a paddle-launched ball that, when it reaches "Bottom", may release a bonus object
 * upward instead of exploding. The chance comes from the saved ddos ball level, read once in
 * Start. In both cases the ball itself is destroyed.
 */
using UnityEngine;

public class LifeBall : MonoBehaviour 
{

	private GameObject paddle;
	private Vector3 paddleToBallVector;
	private bool hasStarted = false;

	public GameObject explosion;
	public GameManagerM gameManager;
	public Rigidbody2D rb;
	public GameObject ultra;
	public float speed = 8f;
	private int BallLevel = 11;




	void Start ()
	{
		paddle = GameObject.FindGameObjectWithTag ("paddle");
		paddleToBallVector = this.transform.position - paddle.transform.position;
		rb = GetComponent<Rigidbody2D>();
		// With levels 1, 2 and 3, the chances of a match on 1 are 1 in 10, 1 in 7 and 1 in 5. Any
		// other level keeps the default of 11, which gives 1 in 11.
		switch (GameControl.control.ddosballLevel)
		{
		case 1:
			BallLevel = 10;
			break;
		case 2:
			BallLevel = 7;
			break;
		case 3:
			BallLevel = 5;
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

		if (col.gameObject.tag == "Bottom") 
		{
			// The roll happens only on a "Bottom" contact. On a match the explosion is skipped,
			// and the bonus object is spawned instead.
			int BallType = Random.Range(0,BallLevel);
			if(BallType == 1)
			{
				Power();
				Destroy(this.gameObject);
			}else
			{
				Destroy(this.gameObject);
				GameObject USBexplosion = Instantiate(explosion, transform.position, Quaternion.identity);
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

	void Power()
	{
		// The bonus object starts 0.7 units above the ball and is sent straight up at 10 units per
		// second. This keeps it clear of the bottom edge the ball just hit.
		GameObject myPowerUp = Instantiate(ultra, transform.position +new Vector3(0f, 0.7f,0f), Quaternion.identity);
		myPowerUp.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, 10f, 0f);


	}

}
