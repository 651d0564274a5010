/*
 * Lifts the linked dataBrick 0.262 units on every collision, and once no object tagged Move
 * remains, spawns smoke, adds a combo and 100 points to the ScoreBoard found in Start, and
 * destroys itself.
 */
using UnityEngine;

public class MoveBrick : MonoBehaviour
{

    public GameObject dataBrick;
    private Vector2 start;
    int dBrick;
    public GameObject smoke;
    ScoreBoard scoreBoard;

    // Start is called before the first frame update
    void Start()
    {
        scoreBoard = FindObjectOfType<ScoreBoard>();
    }

    // Update is called once per frame
    void Update()
    {
        // Recounted every frame; Destroy takes effect at frame end, so the reward is given once.
        dBrick = GameObject.FindGameObjectsWithTag("Move").Length;
        if (dBrick == 0)
        {
            GameObject smokeclone = Instantiate(smoke, transform.position, Quaternion.identity);
            scoreBoard.Combo();
            scoreBoard.Score(100);
            Destroy(gameObject);
        }
    }


    void OnCollisionEnter2D(Collision2D col)
    {
        start = dataBrick.transform.position;
        dataBrick.transform.position = new Vector2(start.x, start.y + 0.262f);
    }
}
