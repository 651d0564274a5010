/*
 * Keeps one surviving instance that holds a score per level index 0–199 and mirrors it as JSON to
 * FWScore.dat in the persistent data path. Save overwrites the score at GameControl's current
 * level and rewrites the whole file; Load copies the file back into the array and leaves it
 * unchanged if the file is missing or unreadable.
 */
using UnityEngine;
using System.IO;

public class SavedScore : MonoBehaviour {

    public static SavedScore score;

    public int[] lvlScore = new int[200];

    // Use this for initialization
    void Awake ()
    {
        // The first instance becomes the shared one and survives scene loads; any later copy
        // destroys itself.
        if (score == null)
        {
            DontDestroyOnLoad(gameObject);
            score = this;
        }
        else if (score != this)
        {
            Destroy(gameObject);
        }      
    }

    public void Save(int score)
    {
        // currentLevel must be 0–199, or this index throws before anything is written.
        lvlScore[GameControl.control.currentLevel] = score;

        FWScore data = new FWScore();

        for (int i = 0; i <= 199 ; i ++)
        {
            data.lvlScore[i] = lvlScore[i];
        }

        File.WriteAllText(Application.persistentDataPath + "/FWScore.dat", JsonUtility.ToJson(data));
    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/FWScore.dat"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/FWScore.dat");
            FWScore data;
            try
            {
                data = JsonUtility.FromJson<FWScore>(json);
            }
            catch (System.ArgumentException)
            {
                // Malformed JSON leaves the in-memory scores as they were.
                return;
            }
            if (data == null || data.lvlScore == null)
            {
                return;
            }

            // Tolerates a shorter saved array: with 50 entries, indices 0–49 load and the rest
            // keep their values.
            for (int i = 0; i <= 199 && i < data.lvlScore.Length; i++)
            {
                lvlScore[i] = data.lvlScore[i];
            }
        }
    }
}

[System.Serializable]
class FWScore
{

    public int[] lvlScore = new int[200];

}
