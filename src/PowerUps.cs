/*
 * Runs one cooldown of abilityDuration seconds held in static fields. GunsFired starts it; each
 * Update compares Time.time with nextReadyTimep, clearing darkMask once that time has passed and
 * otherwise counting coolDownTimeLeftp down. Because the fields are static, every instance shares
 * the same timer, and firstTime lets only the first Start in the process trigger it. Update also
 * activates sparks whenever other code sets sparkUp.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour
{
    public static float nextReadyTimep;
    public static float coolDownTimeLeftp;
    public static bool coolDownComplete;
    public static bool darkMask;

    public static float abilityDuration = 60;
    private static bool firstTime = true;

    public GameObject sparks;

    public static bool sparkUp;

    // Use this for initialization
    void Start()
    {
        if (firstTime)
        {
            firstTime = false;
            // Starts the cooldown at launch, so the ability begins locked for the full duration.
            GunsFired();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // If GunsFired ran at Time.time 5, nextReadyTimep is 65, and the cooldown counts as
        // complete on the first frame after 65 seconds.
        coolDownComplete = (Time.time > nextReadyTimep);
        if (coolDownComplete)
        {
            darkMask = false;
        }
        else
        {
            // cooldown counter
            CoolDown();
        }

        if (sparkUp)
        {
            sparks.SetActive(true);
            // Reset so each request activates sparks once rather than on every frame.
            sparkUp = false;
        }
    }

   

    #region Power Touch Effect

    // OutOfControls Menu
    public void Guns()
    {
        //PowerUp_GunsOut1
        GameManagerM.gunsOut = true;
    }
    // OverChared Menu
    public void Ultra()
    {
        //PowerUp_UltraBall5
        GameManagerM.Ultra = true;
    }

    //LargePaddle
    public void Grow()
    {
        GameManagerM.large = true;
    }

    // OverLord Menu
    public void AMBall()
    {
        //PowerUp_AMBall6
        GameManagerM.AMBall = true;
    }
    #endregion

    #region Power Touch Cooldown

    public void GunsFired()
    {
        nextReadyTimep = PowerUps.abilityDuration + Time.time;
        coolDownTimeLeftp = PowerUps.abilityDuration;
        darkMask = true;
    }

    void CoolDown()
    {
        coolDownTimeLeftp -= Time.deltaTime;
    }
    #endregion
}
