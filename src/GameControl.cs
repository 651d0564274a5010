/*
 * Keeps one GameControl alive across scenes as the shared store for progress, currency, upgrades
 * and settings. Awake keeps the first instance, publishes it as control, and destroys any later
 * copy. Save copies a fixed set of fields into FWData and writes it as JSON to FWGame.dat under
 * Application.persistentDataPath. Load reads that file back into the same fields. paddleType,
 * ballType, abilityB, currentLevel, gmCollected, ctrlballLevel and ctrlballUlocked are not in
 * FWData, so they last only for the session.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameControl : MonoBehaviour
{
	/// <summary>
	/// Set in Awake by the first instance; other scripts read all shared state through it.
	/// </summary>
	public static GameControl control;

	public int gmCollected;
	public Text CCCNum;
	public int paddleType;
	public int ballType;
	public int abilityB;
	public int gameLevel;
	public int currentLevel;

	//Paddle Powers
	public bool ctrlPaddleUlocked;
	public int ctrlPaddleLevel;
	public bool virusPaddleUnlocked;
	public int virusPaddleLevel;
	public bool surgePaddleUnlocked;
	public int surgePaddleLevel;
	public bool ddosPaddleUnlocked;
	public int ddosPaddleLevel;

	//Ball Powers
	public int ctrlballLevel;
	public bool virusballUnlocked;
	public int virusballLevel;
	public bool surgeballUnlocked;
	public int surgeballLevel;
	public bool ddosballUnlocked;
	public int ddosballLevel;

	// Money
	public int gmMoney = 1;

	//PowerCore
	public int powerCore = 3;

	//Extra Ball Unlock
	public bool ctrlballUlocked = true;

	//abilityB
	public bool life;
	public bool minning;
	public bool drop;
	public bool duel;

	//Audio
	public bool sfxOn = true;
	public bool musicOn = true;


	void Awake()
	{

		//Every time a new level loads... do not destroy this item
		if (control == null)
		{
			// Keeps this object alive when a new scene loads.
			DontDestroyOnLoad(gameObject);
			control = this;
		}

		else if (control != this)
		{
			// Destroys the copy a later scene brings in, so the original instance and its values
			// survive.
			Destroy(gameObject);
		}
	}

	public void Save()
	{
		FWData data = new FWData();
		data.gameLevel = gameLevel;
		data.gmMoney = gmMoney;
		data.powerCore = powerCore;

		data.ctrlPaddleUlocked = ctrlPaddleUlocked;
		data.virusPaddleUnlocked = virusPaddleUnlocked;
		data.surgePaddleUnlocked = surgePaddleUnlocked;
		data.ddosPaddleUnlocked = ddosPaddleUnlocked;

		data.ctrlPaddleLevel = ctrlPaddleLevel;
		data.virusPaddleLevel = virusPaddleLevel;
		data.surgePaddleLevel = surgePaddleLevel;
		data.ddosPaddleLevel = ddosPaddleLevel;

		data.life = life;
		data.minning = minning;
		data.drop = drop;
		data.duel = duel;

		data.sfxOn = sfxOn;
		data.musicOn = musicOn;

		data.virusballLevel = virusballLevel;
		data.virusballUnlocked = virusballUnlocked;

		data.surgeballLevel = surgeballLevel;
		data.surgeballUnlocked = surgeballUnlocked;

		data.ddosballLevel = ddosballLevel;
		data.ddosballUnlocked = ddosballUnlocked;

		// Replaces the whole file on every call.
		File.WriteAllText(Application.persistentDataPath + "/FWGame.dat", JsonUtility.ToJson(data));
	}
	/// <summary>
	/// Leaves every field untouched if the file is missing, if JsonUtility throws
	/// ArgumentException, or if the result is null. Read errors other than that exception are not
	/// caught.
	/// </summary>
	public void Load()
	{
		if (File.Exists(Application.persistentDataPath + "/FWGame.dat"))
		{
			FWData data;
			try
			{
				data = JsonUtility.FromJson<FWData>(File.ReadAllText(Application.persistentDataPath + "/FWGame.dat"));
			}
			catch (System.ArgumentException)
			{
				return;
			}
			if (data == null)
				return;

			gameLevel = data.gameLevel;
			gmMoney = data.gmMoney;
			powerCore = data.powerCore;

			ctrlPaddleUlocked = data.ctrlPaddleUlocked;
			virusPaddleUnlocked = data.virusPaddleUnlocked;
			surgePaddleUnlocked = data.surgePaddleUnlocked;
			ddosPaddleUnlocked = data.ddosPaddleUnlocked;

			ctrlPaddleLevel = data.ctrlPaddleLevel;
			virusPaddleLevel = data.virusPaddleLevel;
			surgePaddleLevel = data.surgePaddleLevel;
			ddosPaddleLevel = data.ddosPaddleLevel;

			life = data.life;
			minning = data.minning;
			drop = data.drop;
			duel = data.duel;

			sfxOn = data.sfxOn;
			musicOn = data.musicOn;

			virusballLevel = data.virusballLevel;
			virusballUnlocked = data.virusballUnlocked;

			surgeballLevel = data.surgeballLevel;
			surgeballUnlocked = data.surgeballUnlocked;

			ddosballLevel = data.ddosballLevel;
			ddosballUnlocked = data.ddosballUnlocked;
		}
	}
}

/// <summary>
/// JsonUtility matches JSON keys to these field names, so after a rename, older saves load that
/// field with its default value.
/// </summary>
[System.Serializable]
class FWData
{
	public int gameLevel;
	public int gmMoney;
	public int powerCore;

	//Paddle Powers unlock
	public bool ctrlPaddleUlocked;
	public bool virusPaddleUnlocked;
	public bool surgePaddleUnlocked;
	public bool ddosPaddleUnlocked;
	//ball power unlock
	public bool virusballUnlocked;
	public bool surgeballUnlocked;
	public bool ddosballUnlocked;
	//Paddle Powers levels
	public int ctrlPaddleLevel;
	public int virusPaddleLevel;
	public int surgePaddleLevel;
	public int ddosPaddleLevel;
	//ball power Levels
	public int virusballLevel;
	public int surgeballLevel;
	public int ddosballLevel;

	//abilityB
	public bool life;
	public bool minning;
	public bool drop;
	public bool duel;

	//Audio
	public bool sfxOn;
	public bool musicOn;

}
