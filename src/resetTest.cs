/*
 * Resets saved progress when ByBy runs. It sets every paddle and ball level to 0, clears each
 * unlock flag and the four feature flags, and zeroes the game level, money and all 200 level
 * scores. It then saves the scores and the game control data.
 */
using UnityEngine;
using UnityEngine.UI;

public class resetTest : MonoBehaviour {



	public void ByBy(){
		GameControl.control.ctrlPaddleLevel = 0;
		GameControl.control.ctrlPaddleUlocked = false;
		GameControl.control.virusPaddleLevel = 0;
		GameControl.control.virusballLevel = 0;
		GameControl.control.virusPaddleUnlocked = false;
		GameControl.control.virusballUnlocked = false;
		GameControl.control.surgePaddleLevel = 0;
		GameControl.control.surgeballLevel = 0;
		GameControl.control.surgePaddleUnlocked = false;
		GameControl.control.surgeballUnlocked = false;
		GameControl.control.life = false;
		GameControl.control.minning = false;
		GameControl.control.drop = false;
		GameControl.control.duel = false;
		GameControl.control.ddosPaddleLevel = 0;
		GameControl.control.ddosballLevel = 0;
		GameControl.control.ddosPaddleUnlocked = false;
		GameControl.control.ddosballUnlocked = false;
		GameControl.control.gameLevel = 0;
		GameControl.control.gmMoney = 0;
		for (int i = 0; i <= 199; i++)
		{
			SavedScore.score.lvlScore[i] = 0;
		}
		// Both saves run only after every field has been cleared, so the stored data matches the
		// reset values.
		SavedScore.score.Save(0);
		GameControl.control.Save();

	}

}
