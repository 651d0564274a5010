/*
 * Makes a brick that takes hits, optionally moves back and forth, and on its last hit scores and
 * may drop an item. Bricks tagged Breakable add themselves to the static brickCount in Start and
 * remove themselves when destroyed. Each non-coin collision calls OnHit, which either swaps to the
 * next damage sprite or breaks the brick. Breaking spawns smoke, rolls DropRate, awards combo and
 * 100 points, then destroys the brick.
 */
using UnityEngine;

public class Brick : MonoBehaviour
{
	/// <summary>
	/// The number of entries sets durability: the brick breaks on hit hitSprites.Length + 1. With 2
	/// sprites, hits 1 and 2 show sprites 0 and 1, and hit 3 breaks it.
	/// </summary>
	public Sprite[] hitSprites;
	public GameObject smoke;
	public GameObject[] powerUps;
	public GameObject[] powerDowns;
	public GameObject hitSpark;
	private bool inv;
	private LevelManager levelManager;
	private ScoreBoard scoreBoard;
	/// <summary>
	/// Static, so all bricks share it, and it is never reset here.
	/// </summary>
	public static int brickCount = 0;
	private int MaxHits;
	private int timesHit;
	public bool isMoving;
	/// <summary>
	/// World x bounds; the direction flips once the brick passes one of them.
	/// </summary>
	public float mLeft, mRight;
	public float mSpeed;
	public bool movingRight;
	
	//Laser Specific
	public bool isLaser;
	public GameObject laserBrick;

    // Use this for initialization
    void Start()
    {
		// Only "Breakable" bricks count toward brickCount, and only they subtract from it in
		// OnHit.
		inv = (this.tag == "Breakable");
		if(inv)
		brickCount++;
        
		timesHit = 0;
		
		levelManager = FindObjectOfType<LevelManager>();
		scoreBoard = FindObjectOfType<ScoreBoard>();
    }

    // Update is called once per frame
    void Update()
    {

		if (isMoving)
		{
			if(movingRight)
			{
				transform.Translate(Vector2.right * mSpeed * Time.deltaTime);
			}
			else
			{
				transform.Translate(Vector2.left * mSpeed * Time.deltaTime);
			}
			
			// Checked after moving, so the brick can pass a bound by up to one frame's travel
			// before it turns.
			if(transform.position.x >= mRight)
			{
				movingRight = false;
			}
			
			if(transform.position.x <= mLeft)
			{
				movingRight = true;
			}
		}
		
    }

    void OnCollisionEnter2D(Collision2D col)
    {
		
		if (isLaser)
		{
			// Runs on any contact, including coins.
			Destroy(laserBrick);
		}
		
		// Coins cause no damage.
		if (col.gameObject.tag == "coin")
		{
			
		}
		else
		{
			OnHit();
		}
    }

    void OnHit()
    {
        timesHit++;
        
        MaxHits = hitSprites.Length + 1;
        if (timesHit >= MaxHits)
        {
			if(inv)
			brickCount--;
            GameObject smokePuffx = Instantiate(smoke, transform.position, Quaternion.identity);
            // Called before Destroy, so any item spawns at this brick's position.
            DropRate();
			scoreBoard.Combo ();
			scoreBoard.Score (100);

            Destroy(gameObject);

        }
        else
        {
            LoadSprites();
            GameObject sparkle = Instantiate(hitSpark, transform.position, Quaternion.identity);
        }
    }

    void LoadSprites()
    {

        int spriteIndex = timesHit - 1;

        GetComponent<SpriteRenderer>().sprite = hitSprites[spriteIndex];

    }

    void DropRate()
    {
		

		// Random.Range with ints excludes the top, so drop is 0 to 19: a 1 in 20 chance, or 1 in
		// 10 when abilityB is 3.
		int localDrop = 20;
		
		 if (GameControl.control.abilityB == 3){
        localDrop = 10;
		}
		
		int drop = Random.Range (0, localDrop);

		

		if(drop == 1){
			Power();

		}
    }
	//Spawns items
    void Power()
    {
		//Determines to have an upgrade or a downgrade
		int check = Random.Range (0, 2);
		if (check == 1)
		{

			// Indexes 0 to 3 here and 0 to 2 below, so powerUps needs four entries and powerDowns
			// three.
			int rndPower = Random.Range (0, 4);
			GameObject boostPower = Instantiate(powerUps[rndPower],transform.position, Quaternion.identity);

			// Items start falling straight down at 4 units per second.
			Vector3 dropandSpeed = new Vector3 (0f, -4f, 0f);

			boostPower.GetComponent<Rigidbody2D>().velocity = dropandSpeed;
		}

		else
		{
			int rndPower2 = Random.Range (0, 3);
			GameObject negPower = Instantiate(powerDowns[rndPower2],transform.position, Quaternion.identity);

			Vector3 dropandSpeed = new Vector3 (0f, -4f, 0f);

			negPower.GetComponent<Rigidbody2D>().velocity = dropandSpeed;
		}

    }
}
