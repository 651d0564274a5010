/*
 * Each frame, shows the one of five indicator objects that matches GameControl.control.abilityB (0
 * none, 1 life, 2 minning, 3 drop, 4 duel) and hides the other four.
 */
using UnityEngine;

public class UIAbilityB : MonoBehaviour {

    public GameObject life, minning, drop, duel, none;

    // Use this for initialization
    void Start () {		
	}
	
	// Update is called once per frame
	void Update () {

        // A value outside 0–4 matches no case, so the objects keep whatever state the last
        // matching frame left them in.
        switch (GameControl.control.abilityB)
        {
            // Every case sets all five objects, so a change of value never leaves two indicators
            // visible.
            case 0:
                none.SetActive(true);
                life.SetActive(false);
                minning.SetActive(false);
                drop.SetActive(false);
                duel.SetActive(false);
                break;
            case 1:
                none.SetActive(false);
                life.SetActive(true);
                minning.SetActive(false);
                drop.SetActive(false);
                duel.SetActive(false);
                break;
            case 2:
                none.SetActive(false);
                life.SetActive(false);
                minning.SetActive(true);
                drop.SetActive(false);
                duel.SetActive(false);
                break;
            case 3:
                none.SetActive(false);
                life.SetActive(false);
                minning.SetActive(false);
                drop.SetActive(true);
                duel.SetActive(false);
                break;
            case 4:
                none.SetActive(false);
                life.SetActive(false);
                minning.SetActive(false);
                drop.SetActive(false);
                duel.SetActive(true);
                break;

        }
	}
}
