using UnityEngine;

/// <summary>
/// Loads saved progress and scores when the scene starts, so the shop and level menus see stored
/// coins and upgrades.
/// </summary>
public class LoadGame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameControl.control.Load();
		SavedScore.score.Load();
    }
}
