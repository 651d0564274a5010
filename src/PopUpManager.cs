/*
 * Opens the story panel once, on the first frame that GameControl's level is 0; the flag then
 * stops it reopening while this component lives.
 */
using UnityEngine;

public class PopUpManager : MonoBehaviour {

    public GameObject storyPanel;
    public GameObject prolog;

    bool prologWatched = true;

    // Update is called once per frame
    void Update () {
        if (prologWatched && GameControl.control.gameLevel == 0)
        {   
            storyPanel.SetActive(true);
            prologWatched = false;
        }
	}
}
