/*
 * Instantiates the paddle prefab and ball prefabs at fixed spawn transforms. BallSpwan uses
 * ballType both as the index into ball and to pick the matching spawn point, so ball needs at
 * least ballType + 1 entries; values other than 0–3 spawn nothing.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

    //spawnner
    public Transform spawnPaddle;
    public Transform spawnBall;
    public Transform spawnBallv;
    public Transform spawnBallO;
    public Transform spawnBallD;

    //players
    public GameObject paddle;
    public GameObject[] ball;

	public void PaddleSpawn()
    {
        GameObject clone = Instantiate(paddle, spawnPaddle.transform.position,Quaternion.identity);
    }

    public void BallSpwan(int ballType)
    {
        switch (ballType )
        {
            case 0:
                GameObject clone = Instantiate(ball[ballType], spawnBall.transform.position, Quaternion.identity);
                break;
            case 1:
                GameObject clone2 = Instantiate(ball[ballType], spawnBallv.transform.position, Quaternion.identity);
                break;
            case 2:
                // For example, ballType 2 instantiates ball[2] at spawnBallO.
                GameObject clone3 = Instantiate(ball[ballType], spawnBallO.transform.position, Quaternion.identity);
                break;
            case 3:
                GameObject clone4 = Instantiate(ball[ballType], spawnBallD.transform.position, Quaternion.identity);
                break;
        }
    }
}
