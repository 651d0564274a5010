/*
 * Keeps one music player across scene loads: the first instance to wake is stored in a static
 * field and kept by DontDestroyOnLoad, and any later copy destroys its own object.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

    static MusicPlayer instance = null;

	// Use this for initialization
	void Awake()
    {
        Debug.Log("Music Player Awake " + GetInstanceID());
        if (instance != null)
        {
            Destroy(gameObject);
            print("Duplicate player");
        }
        else
        {
            instance = this;
            GameObject.DontDestroyOnLoad(gameObject);

			Debug.Log("Music Player Awake3 " + GetInstanceID());
		}
        
	}
    void Start ()
    {

        
    }
		
	// Update is called once per frame
	void Update ()
    {
	}
}
