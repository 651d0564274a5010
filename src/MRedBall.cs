/*
 * Controls a ball with no launch step and an empty Update. On each "Breakable" hit it may set off
 * a blast, with odds taken from the saved virus ball level. Bottom and paddle contacts behave as
 * on the other balls.
 */
using UnityEngine;

public class MRedBall : MonoBehaviour 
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
	public int BallLevel = 1;




	void Start ()
	{
		// BallLevel is public, so for levels outside 1 to 3 the value set in the inspector, or 1,
		// stays in use. With 1 the draw is always 0 and no blast happens.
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

		if (col.gameObject.tag == "Breakable") 
		{
			// Levels 1, 2 and 3 give a 1 in 35, 1 in 30 or 1 in 25 chance per breakable hit.
			int BallType = Random.Range(0,BallLevel);
			if(BallType == 1)
			{
				Power();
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
			GameObject myPowerUp = Instantiate(boomTown, this.transform.position, Quaternion.identity);
			GameObject selfDes = Instantiate(bigBoom, this.transform.position, Quaternion.identity);



	}


}
