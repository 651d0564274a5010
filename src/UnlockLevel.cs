/*
 * Starts with the locked view showing this level's number and switches to the unlocked view once
 * GameControl's level reaches gameLevel; nothing here locks it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockLevel : MonoBehaviour {

    public GameObject lockScreen, ulocked;
    public int gameLevel;
    public Text unLockedLevel, lockedLevel;

    // Use this for initialization
    void Start () {

        lockScreen.SetActive(true);
        ulocked.SetActive(false);

        unLockedLevel.text = gameLevel.ToString();
        lockedLevel.text = gameLevel.ToString();
    }
	
	// Update is called once per frame
	void Update () {
		// For example, gameLevel 3 unlocks once GameControl.control.gameLevel is 3 or more.
		if(gameLevel <= GameControl.control.gameLevel)
        {
            lockScreen.SetActive(false);
            ulocked.SetActive(true);
        }
	}
}
