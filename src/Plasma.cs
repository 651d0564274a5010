/*
 * Mouse-steered paddle that responds to power-up flags kept as statics on GameManagerM.
 * FixedUpdate moves it toward the mouse's horizontal position at speed, which SlowPad lowers for
 * four seconds when slowP is set. Update handles the other flags in turn: large shows largePaddle,
 * gunsOut starts timed twin-laser fire, Ultra launches extra balls whose number depends on
 * GameControl.control.ctrlPaddleLevel, and paddleBoom destroys the paddle with an explosion.
 */
using UnityEngine;
using System.Collections;

public class Plasma : MonoBehaviour {

	public bool autoPlay;

	private Ball ball;
	public Sprite paddleGunz, paddle;
	public float gunTimer = 5.0f;
	private float ultraTimer = 5.0f;
	private bool ultraUp, laserShooting;
	private bool gunsUp, firing;
	private float timer;
	/// <summary>
	/// Handle to the running SlowPad coroutine, kept so a later slowP pickup can stop it before
	/// starting a new one.
	/// </summary>
	private Coroutine slowing;
	/// <summary>
	/// Maximum distance per second toward the target; SlowPad sets it to 3 and then to 10, whatever
	/// the Inspector gave.
	/// </summary>
	public float speed = 10f;

	public GameObject laser;
	public GameObject largePaddle, explosion;
	public GameObject[] mBall;

	// Use this for initialization
	void Start () {

		SlowPad();
		
	}

	void FixedUpdate()
	{
		MoveWithMouse();
	}
	
	// Update is called once per frame
	void Update () {

		// Slows the paddle for four seconds; the flag is cleared so one pickup starts a single
		// slowdown, and a new pickup stops the running one so its end cannot cut this one short.
		if(GameManagerM.slowP)
		{
			if (slowing != null)
				StopCoroutine(slowing);
			slowing = StartCoroutine(SlowPad());
			GameManagerM.slowP = false;
		}
		
		// large is never cleared here, and nothing in this class hides largePaddle again.
		if (GameManagerM.large)
		{
			largePaddle.SetActive(true);
		}
		

		if (GameManagerM.gunsOut)
		{
			Guns();
			// Resetting timer lets a pickup while the guns are up restart the full gunTimer
			// window.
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
			if (timer > gunTimer)
			{
				GetComponent<SpriteRenderer>().sprite = paddle;
				gunsUp = false;
				timer = 0;
				firing = false;
				FireRate();
			}
		}

		// The flag is not cleared here; Destroy takes effect at the end of the frame, so the
		// explosion on the next line still spawns at the paddle's position.
		if (GameManagerM.paddleBoom == true)
		{
			Destroy(gameObject);
            GameObject explo1 = Instantiate(explosion, transform.position, Quaternion.identity) as GameObject;
            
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
        // Fires almost at once, then every 0.5 seconds until gunTimer runs out; a second pickup
        // replaces the running shot.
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
		// Spawn count follows ctrlPaddleLevel: 3 balls at level 1, 5 at level 2, 7 at level 3,
		// none for any other value. All start 0.7 units above the paddle centre and fan out by
		// their velocities, for example (2,6), (-2,6) and (0,8) at level 1.
		int ultraShot = 1;
		switch(GameControl.control.ctrlPaddleLevel)
		{
		case 1:
			// The prefab comes from mBall at index GameControl.control.ballType, so that index
			// must lie inside the array.
			GameObject ballRight = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			ballRight.GetComponent<Rigidbody2D>().velocity = new Vector3(2, 6, 0);		

			GameObject ballLeft = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			ballLeft.GetComponent<Rigidbody2D>().velocity = new Vector3(-2, 6, 0);

			GameObject ballCenter = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			ballCenter.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 8, 0);
			break;
		case 2:
			GameObject ballR = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			ballR.GetComponent<Rigidbody2D>().velocity = new Vector3(2, 6, 0);		

			GameObject ballL = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			ballL.GetComponent<Rigidbody2D>().velocity = new Vector3(-2, 6, 0);

			GameObject ballC = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			ballC.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 8, 0);

			GameObject ballRT = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			ballRT.GetComponent<Rigidbody2D>().velocity = new Vector3(4, 4, 0);		

			GameObject ballLT = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			ballLT.GetComponent<Rigidbody2D>().velocity = new Vector3(-4, 4, 0);
			break;
		case 3:
			GameObject _ballR = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			_ballR.GetComponent<Rigidbody2D>().velocity = new Vector3(2, 6, 0);		

			GameObject _ballL = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			_ballL.GetComponent<Rigidbody2D>().velocity = new Vector3(-2, 6, 0);

			GameObject _ballC = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			_ballC.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 8, 0);

			GameObject _ballRT = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			_ballRT.GetComponent<Rigidbody2D>().velocity = new Vector3(4, 4, 0);		

			GameObject _ballLT = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			_ballLT.GetComponent<Rigidbody2D>().velocity = new Vector3(-4, 4, 0);

			GameObject _ballRM = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			_ballRM.GetComponent<Rigidbody2D>().velocity = new Vector3(4, 4, 0);				

			GameObject _ballLM = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0f, 0.7f, 0f), Quaternion.identity) as GameObject;
			_ballLM.GetComponent<Rigidbody2D>().velocity = new Vector3(-4, 4, 0);
			break;
		}
	    
}

	private void MoveWithMouse()
	{

    // Clamp the mouse position in terms of screen space
    float posX = Input.mousePosition.x / Screen.width * 10f;
    // Only y is taken from the paddle; the 0.5 in x is overwritten below.
    Vector3 paddlePos = new Vector3(0.5f, this.transform.position.y, 0f);
        
    // Example: on a 1920-pixel-wide screen, a mouse at x 960 gives posX 5 and stays 5; at x 1800
    // it gives 9.375, clamped to 8; at x 0 it gives 0, clamped to 2.
    paddlePos.x = Mathf.Clamp(posX, 2f, 8f);

    // Called from FixedUpdate, so Time.deltaTime is the fixed step; at 0.02 s and speed 10 the
    // paddle moves at most 0.2 units per step, and 0.06 while slowed.
    transform.position = Vector3.MoveTowards(transform.position, paddlePos, speed * Time.deltaTime);
	}

	private IEnumerator SlowPad()
	{
		// Speed drops to 3 for four seconds of scaled time, then is set to 10, not to its earlier
		// value.
		speed = 3f;
		yield return new WaitForSeconds(4);
        speed = 10f;
    }

}
