/*
 * Checks every frame and destroys itself with smoke, combo and 100 points once no objects tagged
 * Move remain.
 */
using UnityEngine;

public class DownMoveBrick : MonoBehaviour {
	public GameObject dataBrick;
	private Vector2 start;
	private int dBrick;
	public GameObject smoke;
	private ScoreBoard scoreBoard;

	// Use this for initialization
	void Start () {
		scoreBoard = FindObjectOfType<ScoreBoard>();
	}
	
	// Update is called once per frame
	void Update () {
		dBrick = GameObject.FindGameObjectsWithTag("Move").Length;
		if(dBrick <= 0){
			GameObject smokePuffx = Instantiate(smoke, transform.position, Quaternion.identity);
			scoreBoard.Combo ();
			scoreBoard.Score (100);
			
			Destroy(gameObject);  
		}

	
	}

	void OnCollisionEnter2D(Collision2D col){
		start = dataBrick.transform.position;
		// Moves dataBrick, not this object, 0.262 units lower on every hit.
		dataBrick.transform.position = new Vector2(start.x, start.y + -0.262f);
	}
}
