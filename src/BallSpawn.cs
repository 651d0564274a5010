using UnityEngine;

/// <summary>
/// Keeps the ball glued to the paddle at the offset it had when spawned, e.g. ball at (0,-3) and
/// paddle at (0,-3.5) keeps a 0.5 gap above it.
/// </summary>
public class BallSpawn : MonoBehaviour {


	GameObject paddle;
	
	Vector3 paddleToBallVector;
	
	// Use this for initialization
	void Start () {
		
		// Requires an object tagged "paddle" to already exist when this starts.
		paddle = GameObject.FindGameObjectWithTag("paddle");
		paddleToBallVector = transform.position - paddle.transform.position;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.position = paddle.transform.position + paddleToBallVector;
		
	}
}
