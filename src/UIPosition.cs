using UnityEngine;

public class UIPosition : MonoBehaviour {
    
    public GameObject paddle;

    Vector3 paddleToBallVector;
    // Use this for initialization
    void Start () {
        // The offset is captured once, so this object follows the paddle at its starting distance.
        paddleToBallVector = transform.position - paddle.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

        transform.position = paddle.transform.position + paddleToBallVector;
	}
}
