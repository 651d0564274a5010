/*
 * Runs a draggable paddle that reacts to power-up flags kept as statics on GameManagerM. Each
 * frame Update checks the flags: large turns on largePaddle, gunsOut swaps in the gun sprite and
 * starts repeated ShootGunz calls through FireRate, and Ultra fires one pair of ultra projectiles.
 * The gunsOut and Ultra flags are cleared once handled, so each pickup acts once; a timer restores
 * the plain sprite and stops firing after gunTimer seconds.
 */
using UnityEngine;

public class Paddle : MonoBehaviour {

	public bool autoPlay;

	private Ball ball;
	public Sprite paddleGunz, paddle;
	public float gunTimer = 5.0f;
	private bool gunsUp, firing;
	private float timer;

	public GameObject laser, ultra, largePaddle, smallPaddle;



	// Use this for initialization
	void Start () {

		ball = GameObject.FindObjectOfType<Ball>();
		print (ball);
	}
	
	// Update is called once per frame
	void Update () {
		
		// large is never cleared here, and largePaddle is never turned off by this class.
		if (GameManagerM.large)
		{
			largePaddle.SetActive(true);
		}
		

		if (GameManagerM.gunsOut)
		{
			Guns();
			gunsUp = true;
			firing = true;
			timer = 0;
			FireRate();
			GameManagerM.gunsOut = false;
		}

		if(GameManagerM.Ultra)
		{
			Ultra();
			GameManagerM.Ultra = false;
			

		}

		if(gunsUp)
		{
			timer += Time.deltaTime;
			// Example: with gunTimer 5, shots come at about 0, 0.5 and on to 4.5 s, roughly ten
			// pairs, before this branch cancels them; a new pickup sets timer to 0 and restarts
			// the window.
			if (timer > gunTimer)
			{
				GetComponent<SpriteRenderer>().sprite = paddle;
				gunsUp = false;
				timer = 0;
				firing = false;
				FireRate();
			}
		}

	}

	void Guns()
	{
		GetComponent<SpriteRenderer>().sprite = paddleGunz;
	}

	void ShootGunz()
	{
		GameObject laserLeft = Instantiate(laser, transform.position + new Vector3(0.38f, 0.7f, 0f), Quaternion.identity) as GameObject;
			laserLeft.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);

		GameObject laserRight = Instantiate(laser, transform.position + new Vector3(-0.36f, 0.7f, 0f), Quaternion.identity) as GameObject;
			laserRight.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);

	}

	void FireRate()
	{
		if (firing)
		{
			// Fires almost at once, then every 0.5 seconds; a second pickup while active replaces
			// the running call.
			CancelInvoke("ShootGunz");
			InvokeRepeating("ShootGunz", 0.0001f, 0.5f);
		}
		else
		{
			CancelInvoke("ShootGunz");
		}
	}

	public void Ultra()
	{
		GameObject laserLeft = Instantiate(ultra, transform.position + new Vector3(0.38f, 0.7f, 0f), Quaternion.identity) as GameObject;
			laserLeft.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);

		GameObject laserRight = Instantiate(ultra, transform.position + new Vector3(-0.36f, 0.7f, 0f), Quaternion.identity) as GameObject;
			laserRight.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);

	}

	void OnMouseDrag()
	{ 
		Vector2 mousePos2DPC = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		Vector2 mousePos2D = Camera.main.ScreenToWorldPoint (mousePos2DPC);
		// Keeping the current y makes dragging move the paddle sideways only.
		mousePos2D.y = transform.position.y;
		transform.position = mousePos2D;
	}

}
