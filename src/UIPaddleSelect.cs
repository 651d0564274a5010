/*
 * Each frame, activates the one of five objects that matches GameControl.control.paddleType (0
 * None, 1 control, 2 virus, 3 OverChared, 4 OverLord) and deactivates the rest.
 */
using UnityEngine;

public class UIPaddleSelect : MonoBehaviour {

    public GameObject None, control, virus, OverChared, OverLord;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Unlike the ball selector, index 0 here is None, so the numbers are shifted by one:
        // paddleType 1 shows control, while ballType 1 shows virus. Values outside 0–4 leave the
        // previous state in place.
        switch (GameControl.control.paddleType)
        {
            case 0:
                None.SetActive(true);
                control.SetActive(false);
                virus.SetActive(false);
                OverChared.SetActive(false);
                OverLord.SetActive(false);
                break;
            case 1:
                None.SetActive(false);
                control.SetActive(true);
                virus.SetActive(false);
                OverChared.SetActive(false);
                OverLord.SetActive(false);
                break;
            case 2:
                None.SetActive(false);
                control.SetActive(false);
                virus.SetActive(true);
                OverChared.SetActive(false);
                OverLord.SetActive(false);
                break;
            case 3:
                None.SetActive(false);
                control.SetActive(false);
                virus.SetActive(false);
                OverChared.SetActive(true);
                OverLord.SetActive(false);
                break;
            case 4:
                None.SetActive(false);
                control.SetActive(false);
                virus.SetActive(false);
                OverChared.SetActive(false);
                OverLord.SetActive(true);
                break;
        }
    }
}
