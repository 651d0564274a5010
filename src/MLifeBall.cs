/*
 * Controls a ball that is already in play when it appears. When it hits "Bottom" it either
 * explodes or releases an upward bonus object. The odds come from the saved ddos ball level, read
 * in Start.
 */
using UnityEngine;

public class MLifeBall : MonoBehaviour 
{

	private GameObject paddle;
	private Vector3 paddleToBallVector;
	/// <summary>
	/// Starting true keeps the paddle-follow block in Update from ever running. That matters
	/// because paddle is never assigned in this class.
	/// </summary>
	private bool hasStarted = true;

	public GameObject explosion;
	public GameManagerM gameManager;
	public Rigidbody2D rb;
	public GameObject ultra;
	public float speed = 8f;
	private int BallLevel = 11;




	void Start ()
	{
		rb = GetComponent<Rigidbody2D>();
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
			// The match value here is 2, so a BallLevel of 2 or less could never produce it. At
			// level 3, BallLevel is 5, the draw gives 0 to 4, and the chance is 1 in 5.
			int BallType = Random.Range(0,BallLevel);
			if(BallType == 2)
			{
				Power();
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

	/// <summary>
	/// The bonus object is spawned 0.7 units above the ball with an upward speed of 10. Then the
	/// ball destroys itself, so no explosion is left on this path.
	/// </summary>
	void Power()
	{
		GameObject myPowerUp = Instantiate(ultra, transform.position +new Vector3(0f, 0.7f,0f), Quaternion.identity);
		myPowerUp.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, 10f, 0f);

		Destroy (this.gameObject);
	}

}
