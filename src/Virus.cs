/*
 * Drives the player paddle: FixedUpdate slides it toward the first touch's horizontal position,
 * and Update polls static flags on this class and on GameManagerM that pickups raise, acts on each
 * and clears it so it fires once. Paddle size lives in currentPaddleState and is shown by toggling
 * three child paddle objects, while speed and gun effects run on coroutines or InvokeRepeating and
 * restore their defaults when done. A triple tap spends one GameManagerM.powerCoreUse to fire the
 * program chosen in Start from GameControl.control.paddleType, with its strength read from a
 * matching GameControl level field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Virus : MonoBehaviour
{
    /// <summary>
    /// Seconds allowed between taps; while fewer than three taps are counted, NewTime is kept this
    /// far past the last frame a single touch was present.
    /// </summary>
    public float MaxDubbleTapTime = 0.25f;
    /// <summary>
    /// Counts single-touch lifts; a third lift inside the window fires the program, and the count
    /// resets once Time.time passes NewTime.
    /// </summary>
    private int TapCount;
    private float NewTime;
    public GameObject DDoSBall;
    public GameObject bigGunz;

    /// <summary>
    /// Update shows exactly one of normalPaddle, smallPaddle and largePaddle from this state, every
    /// frame.
    /// </summary>
    public enum PaddleState
    {
        normal, small, large
    }

    public PaddleState currentPaddleState;

    /// <summary>
    /// Start maps paddleType 0 to 4 onto these values in declaration order.
    /// </summary>
    public enum ProgramState
    {
        none, multi, trojan,ddos,missle
    }

    public ProgramState currentProgramState;

    public bool autoPlay;
    //basic movement

    private Ball ball;

    //basic gunz
    public GameObject[] mBall;
    /// <summary>
    /// Swapped onto this object's SpriteRenderer while guns are up and during FireSuperGuns; paddle
    /// restores the plain look.
    /// </summary>
    public Sprite paddleGunz;
    public Sprite paddle;
    /// <summary>
    /// Seconds a gun pickup lasts, counted by timer from the most recent pickup.
    /// </summary>
    public float gunTimer = 5f;
    private bool gunsUp = false;
    private bool firing = false;
    private float timer = 0f;

    //power ups
    public static bool small;
    /// <summary>
    /// Static pickup flags are raised from outside and cleared by Update in the same frame it acts
    /// on them.
    /// </summary>
    public static bool large;
    public GameObject laser;
    public static bool multiBall;
    public GameObject largePaddle;
    public GameObject normalPaddle;
    public GameObject smallPaddle;
    public GameObject explosion;
    public GameObject ultra;
    /// <summary>
    /// Slide rate in units per second used by FixedUpdate; 50 is the resting value that SpeedPad
    /// and SlowPad change for 4 s.
    /// </summary>
    public float speed = 50f;
    /// <summary>
    /// Handle of the running SpeedPad or SlowPad so a new pickup can stop it; null until the first
    /// starts.
    /// </summary>
    private Coroutine speedChange;
    public static bool SpeedP = false;

    // Start is called before the first frame update
    void Start()
    {
        currentPaddleState = PaddleState.normal;
        // Values outside 0 to 4 match no case and leave currentProgramState as already set.
        switch (GameControl.control.paddleType)
        {
            case 0:
                currentProgramState = ProgramState.none;
                break;

            case 1:
                currentProgramState = ProgramState.multi;
                break;

            case 2:
                currentProgramState = ProgramState.trojan;
                break;

            case 3:
                currentProgramState = ProgramState.ddos;
                break;

            case 4:
                currentProgramState = ProgramState.missle;
                break;
        }

    }

    private void FixedUpdate()
    {
        if (Input.touchCount > 0)
        {
            // Maps the touch's pixel x onto 0 to 10 across the screen width; a touch at 75% of the
            // width gives 7.5.
            float Pos = ((Input.GetTouch(0).position.x / Screen.width) * 10);

            Vector3 temp = new Vector3(0.5f, transform.position.y, 0);
            // Keeps the target within 2 to 8, so a touch at 5% (0.5) still targets 2; the 0.5 set
            // above is always overwritten.
            temp.x = Mathf.Clamp(Pos, 2f, 8f);

            // Inside FixedUpdate Time.deltaTime is the fixed step, so at Unity's default 0.02 s a
            // speed of 50 moves at most 1 unit per step, and SlowPad's 4 moves 0.08.
            transform.position = Vector3.MoveTowards(transform.position, temp, speed * Time.deltaTime);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //paddle power up
        switch (currentPaddleState)
        {
            // Applied every frame, so a change to currentPaddleState made anywhere shows on the
            // next Update.
            case PaddleState.normal:
                normalPaddle.SetActive(true);
                largePaddle.SetActive(false);
                smallPaddle.SetActive(false);
                break;

            case PaddleState.small:
                normalPaddle.SetActive(false);
                largePaddle.SetActive(false);
                smallPaddle.SetActive(true);
                break;

            case PaddleState.large:
                normalPaddle.SetActive(false);
                largePaddle.SetActive(true);
                smallPaddle.SetActive(false);
                break;

        }
        //Multiball power
        if (multiBall == true)
        {
            // One ball per pickup, since the flag is cleared right after.
            PwMulti();
            multiBall = false;
        }
        //speed power up
        if (SpeedP == true)
        {
            // SpeedPad and SlowPad both restore 50 when they end, so a new speed or slow pickup
            // stops the running one before it can reset speed early.
            if (speedChange != null)
                StopCoroutine(speedChange);
            speedChange = this.StartCoroutine(SpeedPad());
            SpeedP = false;
        }
        //size reduce
        if (small == true)
        {
            // Each size pickup starts its own 6 s PaddleTimer and none is stopped, so the first
            // timer to finish returns the paddle to normal.
            currentPaddleState = PaddleState.small;
            StartCoroutine(PaddleTimer());
            small = false;
        }
        //size increase
        if (large == true)
        {
            currentPaddleState = PaddleState.large;
            StartCoroutine(PaddleTimer());
            large = false;
        }
        //speed slow powerup
        if (GameManagerM.slowP == true)
        {
            if (speedChange != null)
                StopCoroutine(speedChange);
            speedChange = this.StartCoroutine(SlowPad());
            GameManagerM.slowP = false;
        }

        //If larger size is enabled
        if (GameManagerM.large == true)
        {
            // No PaddleTimer is started here, so the paddle stays large until another state
            // change.
            currentPaddleState = PaddleState.large;
            GameManagerM.large = false;
        }
       
        //gunz start
        if (GameManagerM.gunsOut == true)
        {
            // A pickup shows the gun sprite and starts the repeating shot. The timer below turns
            // it off after gunTimer seconds, counted from the latest pickup.
            Guns();
            gunsUp = true;
            firing = true;
            // Resetting timer restarts the countdown: with gunTimer 5, pickups at t=10 and t=13
            // keep guns up until about t=18.
            timer = 0;
            FireRate();

            GameManagerM.gunsOut = false;

        }

        //gunz timer and stop
        if (gunsUp == true)
        {
            timer += Time.deltaTime;
            // Past gunTimer, the plain sprite returns and FireRate, now seeing firing false,
            // cancels the repeating volley.
            if (timer > gunTimer)
            {

                GetComponent<SpriteRenderer>().sprite = paddle;
                gunsUp = false;
                timer = 0;
                firing = false;
                FireRate();

            }
        }

        //If mushroom cloud opts to destroy paddle
        if (GameManagerM.paddleBoom == true)
        {
            // Destroy is deferred to the end of the frame, so transform.position below still gives
            // the paddle's place for the explosion; the flag is not cleared here.
            Destroy(gameObject);
            GameObject explosionclone = Instantiate(explosion, transform.position, Quaternion.identity);
        }



        // Taps count only on frames with exactly one touch; with two fingers down, neither the
        // count nor the deadline moves.
        if (Input.touchCount == 1)
        {
            // Ended appears on the frame the finger lifts, giving one tap per lift.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                TapCount += 1;
            }
            // The deadline is pushed 0.25 s past each frame a touch is present, so it measures
            // time since a finger was last down.
            if (TapCount <= 2)
            {
                NewTime = Time.time + MaxDubbleTapTime;

            }

            else if (TapCount == 3 && Time.time <= NewTime && GameManagerM.powerCoreUse >0)
            {
                // Fire away!!!


                switch(currentProgramState)
                {
                    // With no program the third tap spends no power core, but the count still
                    // resets.
                    case ProgramState.none:
                        break;

                    case ProgramState.multi:
                        Multi();
                        GameManagerM.powerCoreUse--;
                        break;

                    case ProgramState.trojan:
                        Trojan();
                        GameManagerM.powerCoreUse--;
                        break;

                    case ProgramState.ddos:
                        // Runs as a coroutine, so later waves spawn over following frames from
                        // wherever the paddle is then.
                        StartCoroutine(DDos());
                        GameManagerM.powerCoreUse--;
                        break;

                    case ProgramState.missle:
                        StartCoroutine(FireSuperGuns());
                        GameManagerM.powerCoreUse--;
                        break;
                }
                      
                // Reached only for a timely third tap with a power core left; otherwise further
                // taps just raise the count until the reset below.
                TapCount = 0;

            }
        }
        // A pause of over 0.25 s with no finger down clears the count, so slow taps never reach
        // three.
        if (Time.time > NewTime)
        {
            TapCount = 0;
        }
    }

    /// <summary>
    /// Only changes the look; shooting is started separately through FireRate.
    /// </summary>
    void Guns()
    {
        GetComponent<SpriteRenderer>().sprite = paddleGunz;
    }

    /// <summary>
    /// One volley: two lasers from just above the paddle, 0.38 right and 0.36 left of centre,
    /// moving straight up at 10 units per second.
    /// </summary>
    void ShootGunz()
    {

        GameObject laserclone = Instantiate(laser, transform.position + new Vector3(0.38f, 0.7f, 0), Quaternion.identity);
        laserclone.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
        GameObject laserclone2 = Instantiate(laser, transform.position + new Vector3(-0.36f, 0.7f, 0), Quaternion.identity);
        laserclone2.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
    }

    /// <summary>
    /// Reads firing to choose between starting and stopping the repeating volley, so set firing
    /// before calling.
    /// </summary>
    void FireRate()
    {
        if (firing == true)
        {
            // The method is named by string, so renaming ShootGunz breaks this without a compile
            // error. The first volley fires almost at once, then one every 0.5 s; a second pickup
            // replaces the running shot.
            CancelInvoke("ShootGunz");
            InvokeRepeating("ShootGunz", 0.0001f, 0.5f);
        }
        else
            CancelInvoke("ShootGunz");
    }

    /// <summary>
    /// Cuts the slide rate to 4 for 4 s; a later speed or slow pickup stops it, and that coroutine
    /// sets the rate back to 50 when it ends.
    /// </summary>
    IEnumerator SlowPad()
    {
        speed = 4f;
        yield return new WaitForSeconds(4);
        speed = 50f;
    }

    /// <summary>
    /// Doubles the slide rate to 100 for 4 s.
    /// </summary>
    IEnumerator SpeedPad()
    {
        speed = 100f;
        yield return new WaitForSeconds(4);
        speed = 50f;
    }

    /// <summary>
    /// After 6 s sets normal size regardless of the state by then, including a large state set
    /// through GameManagerM.large.
    /// </summary>
    IEnumerator PaddleTimer()
    {
        yield return new WaitForSeconds(6);
        currentPaddleState = PaddleState.normal;
    }
    /// <summary>
    /// One extra ball straight up at 8; mBall needs an entry at GameControl.control.ballType.
    /// </summary>
    public void PwMulti()
    {
        GameObject multiBallclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
        multiBallclone.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 8, 0);
    }
    /// <summary>
    /// Level 1 gives two balls at x ±2, level 2 adds one straight up, level 3 gives four fanned at
    /// ±2 and ±4; other levels spawn nothing though Update still spends a power core.
    /// </summary>
    public void Multi()
    {

        switch(GameControl.control.ctrlPaddleLevel)
        {
            case 1:
                GameObject multiBallclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                multiBallclone.GetComponent<Rigidbody2D>().velocity = new Vector3(2, 6, 0);

                GameObject multi2Ballclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                multi2Ballclone.GetComponent<Rigidbody2D>().velocity = new Vector3(-2, 6, 0);
                break;

            case 2:
                GameObject multi3Ballclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                multi3Ballclone.GetComponent<Rigidbody2D>().velocity = new Vector3(2, 6, 0);

                GameObject multi4Ballclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                multi4Ballclone.GetComponent<Rigidbody2D>().velocity = new Vector3(-2, 6, 0);

                GameObject multi5Ballclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                multi5Ballclone.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 8, 0);
                break;

            case 3:
                GameObject multi6Ballclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                multi6Ballclone.GetComponent<Rigidbody2D>().velocity = new Vector3(2, 6, 0);

                GameObject multi7Ballclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                multi7Ballclone.GetComponent<Rigidbody2D>().velocity = new Vector3(-2, 6, 0);

                GameObject multi8Ballclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                multi8Ballclone.GetComponent<Rigidbody2D>().velocity = new Vector3(4, 4, 0);

                GameObject multi9Ballclone = Instantiate(mBall[GameControl.control.ballType], transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                multi9Ballclone.GetComponent<Rigidbody2D>().velocity = new Vector3(-4, 4, 0);
                break;
        }
    }

    /// <summary>
    /// One centred ultra shot at level 1, left and right shots at level 2, all three at level 3,
    /// each moving straight up at 10.
    /// </summary>
    public void Trojan()
    {
        switch(GameControl.control.virusPaddleLevel)
        {
            case 1:
                GameObject ultraclone = Instantiate(ultra, transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                ultraclone.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
                break;

            case 2:
                GameObject ultraclone2 = Instantiate(ultra, transform.position + new Vector3(0.38f, 0.7f, 0), Quaternion.identity);
                ultraclone2.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
                GameObject ultraclone3 = Instantiate(ultra, transform.position + new Vector3(-0.36f, 0.7f, 0), Quaternion.identity);
                ultraclone3.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
                break;

            case 3:
                GameObject ultraclone4 = Instantiate(ultra, transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
                ultraclone4.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
                GameObject ultraclone5 = Instantiate(ultra, transform.position + new Vector3(0.38f, 0.7f, 0), Quaternion.identity);
                ultraclone5.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
                GameObject ultraclone6 = Instantiate(ultra, transform.position + new Vector3(-0.36f, 0.7f, 0), Quaternion.identity);
                ultraclone6.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
                break;
        }
    }

    /// <summary>
    /// ddosPaddleLevel sets the number of SuperGuns volleys, 1 to 3, spaced 1.5 s apart, so level 3
    /// spans 3 s before the final pause.
    /// </summary>
    IEnumerator FireSuperGuns()
    {
        switch(GameControl.control.ddosPaddleLevel)
        {
            case 1:
                GetComponent<SpriteRenderer>().sprite = paddleGunz;
                SuperGuns();
                break;

            case 2:
                GetComponent<SpriteRenderer>().sprite = paddleGunz;
                SuperGuns();
                yield return new WaitForSeconds(1.5f);
                SuperGuns();
                break;

            case 3:
                GetComponent<SpriteRenderer>().sprite = paddleGunz;
                SuperGuns();
                yield return new WaitForSeconds(1.5f);
                SuperGuns();
                yield return new WaitForSeconds(1.5f);
                SuperGuns();
                break;


        }
        
        // The sprite is shared with the gun pickup, so this restore applies even while gunsUp is
        // true, and also when no level case matched.
        yield return new WaitForSeconds(0.15f);
        GetComponent<SpriteRenderer>().sprite = paddle;
    }

    /// <summary>
    /// Seven DDoSBall shots in four waves 0.2 s apart, fanning wider each wave: one straight up at
    /// 12, then mirrored pairs at x ±2, ±4 and ±6; no level field changes it.
    /// </summary>
    IEnumerator DDos()
    {
        GameObject ddos1 = Instantiate(DDoSBall, transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
        ddos1.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 12, 0);

        yield return new WaitForSeconds(0.2f);


        GameObject ddos2 = Instantiate(DDoSBall, transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
        ddos2.GetComponent<Rigidbody2D>().velocity = new Vector3(2, 10, 0);

        GameObject ddos3 = Instantiate(DDoSBall, transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
        ddos3.GetComponent<Rigidbody2D>().velocity = new Vector3(-2, 10, 0);

        yield return new WaitForSeconds(0.2f);

        GameObject ddos4 = Instantiate(DDoSBall, transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
        ddos4.GetComponent<Rigidbody2D>().velocity = new Vector3(4, 8, 0);

        GameObject ddos5 = Instantiate(DDoSBall, transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
        ddos5.GetComponent<Rigidbody2D>().velocity = new Vector3(-4, 8, 0);

        yield return new WaitForSeconds(0.2f);

        GameObject ddos6 = Instantiate(DDoSBall, transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
        ddos6.GetComponent<Rigidbody2D>().velocity = new Vector3(6, 6, 0);

        GameObject ddos7 = Instantiate(DDoSBall, transform.position + new Vector3(0, 0.7f, 0), Quaternion.identity);
        ddos7.GetComponent<Rigidbody2D>().velocity = new Vector3(-6, 6, 0);


    }

    /// <summary>
    /// One bigGunz volley from the same two muzzle offsets and upward speed as ShootGunz.
    /// </summary>
    public void SuperGuns()
    {
        GameObject bigGunzclone = Instantiate(bigGunz, transform.position + new Vector3(0.38f, 0.7f, 0), Quaternion.identity);
        bigGunzclone.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
        GameObject bigGunzclone2 = Instantiate(bigGunz, transform.position + new Vector3(-0.36f, 0.7f, 0), Quaternion.identity);
        bigGunzclone2.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10, 0);
    }
}
