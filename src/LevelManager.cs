/*
 * Scene navigation for UI buttons. Levels load by the name "Level" followed by a number,
 * GameControl.control.currentLevel holds the number of the level in play, and the methods that
 * enter a level set Time.timeScale back to 1 so a frozen game runs again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public string name;
    public void LoadLevel(int lvl)
    {
		name = "Level" + lvl;
        // RepeatLevel and NextLevel rebuild their scene names from this value, so it must be set
        // before either is used.
        GameControl.control.currentLevel = lvl;
        SceneManager.LoadScene(name);
        Time.timeScale = 1f;
    }

    public void GameType(int gameT)
    {
        GameManagerM.gameType = gameT; 
    }
    public void Quit()
    {
        Debug.Log("Quiting");
        Application.Quit();
    }

    public void RepeatLevel()
    {
        name = "Level" + GameControl.control.currentLevel;
        SceneManager.LoadScene(name);
        Time.timeScale = 1f;
    }

    public void LevelMenu()
    {
        SceneManager.LoadScene("LevelSelect");
    }

    public void NextLevel()
    {
        // Does not update currentLevel; EndGame.NextLevel on the end panel advances it. Resets the
        // time scale, which the paused end screen froze.
        string lvlName = "Level" + (GameControl.control.currentLevel + 1);
        SceneManager.LoadScene(lvlName);  
        Time.timeScale = 1f;
    }

    public void HighScore()
    {
        SceneManager.LoadScene("TestGameServices");
    }
    public void StartScreen()
    {
        SceneManager.LoadScene("Start");
    }
}
