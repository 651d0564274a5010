/*
 * Checks saving and loading of progress in the save folder: a full round trip through FWGame.dat,
 * loading restored when a LoadGame object starts, missing or unreadable files leaving the values
 * in memory untouched, per-level score slots and their total, and a reset that clears both save
 * files.
 */
using System.IO;
using EngineHost;
using UnityEngine;
using Xunit;

public class ProgressTests : World
{
	[Fact]
	public void SavedProgressComesBackWhenTheSceneStarts ()
	{
		control.gmMoney = 1234; control.powerCore = 7; control.gameLevel = 5;
		control.virusPaddleUnlocked = true; control.virusPaddleLevel = 2; control.ddosballUnlocked = true; control.ddosballLevel = 3;
		control.minning = true; control.sfxOn = false;
		control.Save();
		Assert.True(File.Exists(saves + "/FWGame.dat"));
		// Each saved value is cleared in memory so the checks below can only pass if LoadGame
		// restores it.
		control.gmMoney = control.powerCore = control.gameLevel = control.virusPaddleLevel = control.ddosballLevel = 0;
		control.virusPaddleUnlocked = control.ddosballUnlocked = control.minning = false;
		control.sfxOn = true;

		Make("Loader").AddComponent<LoadGame>();
		Host.Frame();

		Assert.Equal((1234, 7, 5, 2, 3), (control.gmMoney, control.powerCore, control.gameLevel, control.virusPaddleLevel, control.ddosballLevel));
		Assert.True(control.virusPaddleUnlocked && control.ddosballUnlocked && control.minning);
		Assert.False(control.sfxOn);
	}

	[Fact]
	public void MissingEmptyOrBrokenFilesLeaveTheValues ()
	{
		// Null writes nothing, so the first pass tests missing files; the others test empty text,
		// invalid JSON and a JSON null.
		foreach (string text in new[] { null, "", "{ not json", "null" })
		{
			if (text != null)
			{
				File.WriteAllText(saves + "/FWGame.dat", text);
				File.WriteAllText(saves + "/FWScore.dat", text);
			}
			control.gmMoney = 42;
			scores.lvlScore[3] = 900;
			control.Load();
			scores.Load();
			Assert.Equal(42, control.gmMoney);
			Assert.Equal(900, scores.lvlScore[3]);
		}
	}

	[Fact]
	public void LevelScoresAreSavedInTheCurrentSlotAndTotalled ()
	{
		scores.lvlScore[1] = 300;
		control.currentLevel = 199;
		// Save stores the score in the slot of currentLevel, here 199, and also keeps slot 1's
		// 300.
		scores.Save(700);
		scores.lvlScore[1] = scores.lvlScore[199] = 0;
		scores.Load();
		Assert.Equal((300, 700), (scores.lvlScore[1], scores.lvlScore[199]));

		Make("mScore").AddComponent<UnityEngine.UI.Text>();
		Add<Options>();
		Host.Frame();
		// Options is expected to show the total of all slots, 300 + 700 = 1000.
		Assert.Equal("1000", Shown("mScore"));
	}

	[Fact]
	public void ResetClearsProgressAndScoresInBothFiles ()
	{
		control.gmMoney = 500; control.gameLevel = 4; control.surgePaddleUnlocked = true; control.surgePaddleLevel = 2;
		control.duel = true; control.virusballLevel = 1; control.ctrlPaddleUlocked = true;
		scores.lvlScore[7] = 800;

		Add<resetTest>().ByBy();
		Assert.False(control.ctrlPaddleUlocked);
		// The values are changed after the reset so reloading shows what the files hold.
		control.gmMoney = 9; control.gameLevel = 9; control.duel = true; control.ctrlPaddleUlocked = true; scores.lvlScore[7] = 9;
		control.Load();
		scores.Load();

		Assert.Equal((0, 0, 0, 0, 0), (control.gmMoney, control.gameLevel, control.surgePaddleLevel, control.virusballLevel, scores.lvlScore[7]));
		Assert.False(control.surgePaddleUnlocked || control.duel || control.ctrlPaddleUlocked);
	}
}
