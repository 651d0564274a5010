/*
 * On any collision, sets the one static power-up flag chosen by pUPNum on Virus, GameManagerM or
 * PowerUps, then destroys this pickup. The public methods set GameManagerM flags directly, with no
 * collision needed.
 */
using UnityEngine;

public class PowerUpDrop : MonoBehaviour
{


    /* 2 = PowerUp_Large2
     * 3 = PowerUp_MultBall3
     * 7 = PowerUp_Small7
     * 1 = PowerUp_GunsOut1
     * 4 = PowerUp_Speed2
     */

    public int pUPNum;

    void OnCollisionEnter2D(Collision2D col)
    {
        // pUPNum values with no case (such as 0, 5, 6 or above 9) set no flag, but the pickup is
        // still destroyed below.
        switch (pUPNum)
        {
            case 1:
                GameManagerM.gunsOut = true;
                break;
            case 2:
                Virus.large = true;
                break;
            case 3:
                Virus.multiBall = true;
                break;
            case 4:
                Virus.SpeedP = true;
                break;
            case 7:
                Virus.small = true;
                break;
            case 8:
                PowerUps.sparkUp = true;
                break;
            case 9:
                GameManagerM.slowP = true;
                break;
        }
        Destroy(gameObject);
    }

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
    // OverLord Menu
    public void AMBall()
    {
        //PowerUp_AMBall6
        GameManagerM.AMBall = true;
    }

    /// <summary>
    /// Sets the same flag as case 9 of the collision switch.
    /// </summary>
    public void Slow()
    {
        //PowerUp_SlowRay9
        GameManagerM.slowP = true;
    }
}
