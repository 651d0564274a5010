/*
 * Controls the main ball. It rides at a fixed offset from the object tagged "paddle" until the
 * left mouse button is released, then it launches and sets the shared game state to Start. Each
 * collision can correct a path that is too flat. A "Bottom" hit removes the ball and leaves an
 * explosion, and a paddle hit aims the ball by where it struck.
 */
using UnityEngine;

public class Ball : MonoBehaviour 
{

	private GameObject paddle;
	private Vector3 paddleToBallVector;
	private bool hasStarted = false;

	public GameObject ball;
	public GameObject explosion;
	public GameManagerM gameManager;
	public Rigidbody2D rb;
	public float speed = 8f;
	public int splitBallLevel = 1;




	void Start ()
	{
		paddle = GameObject.FindGameObjectWithTag ("paddle");
		paddleToBallVector = this.transform.position - paddle.transform.position;
		rb = GetComponent<Rigidbody2D>();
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
		// Any vertical speed strictly between -2 and 2 is replaced by a fixed (2, -8), so the ball
		// cannot keep moving almost sideways.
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
			// Take a ball at x 1.5 on a paddle centred at x 1 and 2 wide. That gives 0.25, and
			// (0.25, 1) normalised times speed 8 is about (1.94, 7.76).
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
