/*
 * Keeps this object at a fixed offset from the object tagged "paddle", measured once in Start and
 * reapplied every frame, so it follows the paddle.
 */
using UnityEngine;

public class PlasmaExt : MonoBehaviour {

	GameObject paddle;
	Vector3 paddleToBallVector;
	public GameObject ext;
	
	public float extTimer = 10f;
	public float timer;

	// Use this for initialization
	void Start () {

		paddle = GameObject.FindGameObjectWithTag ("paddle");
		
		paddleToBallVector = this.transform.position - paddle.transform.position;
		this.transform.position = paddle.transform.position + paddleToBallVector;


		

		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.transform.position = paddle.transform.position + paddleToBallVector;
	
	}



}
