/*
 * Controls a paddle-launched ball that can set off a blast when it hits a "Breakable" object. The
 * chance of a blast comes from the saved virus ball level, read once in Start. Launching,
 * flat-path correction, bottom destruction and paddle aiming work as on the main ball.
 */
using UnityEngine;

public class BallRed : MonoBehaviour 
{

	private GameObject paddle;
	private Vector3 paddleToBallVector;
	private bool hasStarted = false;

	public GameObject explosion;
	public GameManagerM gameManager;
	public Rigidbody2D rb;
	public GameObject boomTown;
	public GameObject bigBoom;
	public float speed = 8f;
	private int BallLevel = 1;




	void Start ()
	{
		paddle = GameObject.FindGameObjectWithTag ("paddle");
		paddleToBallVector = this.transform.position - paddle.transform.position;
		rb = GetComponent<Rigidbody2D>();
		// Random.Range(0, BallLevel) with ints never returns BallLevel itself, so a match on 1
		// happens once in BallLevel hits. That is 1 in 35 at level 1 and 1 in 25 at level 3. Any
		// other level leaves BallLevel at 1, so the draw is always 0 and no blast ever happens.
		switch (GameControl.control.virusballLevel)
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


			// One roll is made per "Breakable" contact, so each hit gets an independent chance.
			int BallType = Random.Range (0, BallLevel);
			if (BallType == 1)
			{


				Power ();

			}

		}

		if (col.gameObject.tag == "Bottom") 
		{

			Destroy(this.gameObject);

			GameObject Virusexplosion = Instantiate(explosion, transform.position, Quaternion.identity);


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
			// Both prefabs appear at the ball's current position, and the ball carries on moving
			// afterwards.
			GameObject myPowerUp = Instantiate(boomTown, this.transform.position, Quaternion.identity);
			GameObject selfDes = Instantiate(bigBoom, this.transform.position, Quaternion.identity);

	

	}
}
