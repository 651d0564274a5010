/*
 * Each frame, activates the one of four objects that matches GameControl.control.ballType (0
 * control, 1 virus, 2 OverChared, 3 OverLord) and deactivates the others.
 */
using UnityEngine;

public class UIBallSelect : MonoBehaviour {

    public GameObject control, virus, OverChared, OverLord;

	// Update is called once per frame
	void Update () {

        // Values outside 0–3 skip every case and leave the previous frame's visibility in place.
        switch (GameControl.control.ballType)
        {
            case 0:
                control.SetActive(true);
                virus.SetActive(false);
                OverChared.SetActive(false);
                OverLord.SetActive(false);
                break;
            case 1:
                control.SetActive(false);
                virus.SetActive(true);
                OverChared.SetActive(false);
                OverLord.SetActive(false);
                break;
            case 2:
                control.SetActive(false);
                virus.SetActive(false);
                OverChared.SetActive(true);
                OverLord.SetActive(false);
                break;
            case 3:
                control.SetActive(false);
                virus.SetActive(false);
                OverChared.SetActive(false);
                OverLord.SetActive(true);
                break;
        }
    }
}
