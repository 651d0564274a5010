/*
 * Covers buying and selecting in the ball, paddle and ability shops, the gold store, the
 * real-money gold packs and the selection displays. Gold spent is checked through SavedGold, which
 * also proves it was written to the save file. Short gold and locked items are expected to change
 * nothing and only show the shop's message.
 */
using System;
using System.IO;
using EngineHost;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : World
{
	static void Hide (params GameObject[] shown)
	{
		foreach (GameObject g in shown) g.SetActive(false);
	}

	/// <summary>
	/// Sets gold to -1 and reloads, so the assert passes only if the file holds the in-memory
	/// value; returns that value.
	/// </summary>
	int SavedGold ()
	{
		int gold = control.gmMoney;
		control.gmMoney = -1;
		control.Load();
		Assert.Equal(gold, control.gmMoney);
		return gold;
	}

	[Fact]
	public void BallLevelsAreBoughtWithGoldAndAnUnlockedBallIsSelected ()
	{
		BallPurchase shop = Add<BallPurchase>("Shop");
		control.gmMoney = 1500;
		shop.VirusPurchases();
		Assert.True(control.virusballUnlocked);
		// The first virus ball level costs 1000 of the 1500 gold.
		Assert.Equal((1, 500), (control.virusballLevel, SavedGold()));
		shop.Selectball(1);
		Assert.Equal(1, control.ballType);
		Assert.False(shop.Pannel.activeSelf);
		Host.Frame();
		// Level 1 shows its level marker and the level 2 price, and hides those for level 0 and
		// level 1.
		Assert.True(shop.vl1.activeSelf && shop.vp2.activeSelf && !shop.vl0.activeSelf && !shop.vp1.activeSelf);

		control.virusballLevel = 3;
		Host.Frame();
		Assert.True(shop.vl3.activeSelf && !shop.vp3.activeSelf && !shop.vb1.activeSelf && !shop.vc1.activeSelf && !shop.vt1.activeSelf);
	}

	[Fact]
	public void PaddleLevelsAreBoughtWithGoldAndAnUnlockedPaddleIsSelected ()
	{
		PaddlePurchase shop = Add<PaddlePurchase>("Shop");
		control.gmMoney = 2000;
		shop.SurgePurchases();
		Assert.True(control.surgePaddleUnlocked);
		// The first surge paddle level costs 1500 of the 2000 gold.
		Assert.Equal((1, 500), (control.surgePaddleLevel, SavedGold()));
		shop.SelectPaddle(3);
		Assert.Equal(3, control.paddleType);
		Assert.False(shop.Pannel.activeSelf);
		Host.Frame();
		Assert.True(shop.sl1.activeSelf && shop.sp2.activeSelf && !shop.sl0.activeSelf && !shop.sp1.activeSelf);
	}

	[Fact]
	public void AbilitiesAreBoughtOnceAndAnOwnedOneIsSelected ()
	{
		PickAbilities shop = Add<PickAbilities>("Shop");
		UIAbilityB shown = Add<UIAbilityB>("Shown");
		control.gmMoney = 2500;
		shop.MinningPurchases();
		Assert.True(control.minning);
		Assert.Equal(500, SavedGold());
		// Ability option 1 is expected to set abilityB to 2.
		shop.Selectball(1);
		Host.Frame();
		Assert.Equal(2, control.abilityB);
		Assert.False(shop.Pannel.activeSelf || shop.mc.activeSelf || shop.mp.activeSelf);
		Assert.True(shop.lc.activeSelf && shown.minning.activeSelf && !shown.none.activeSelf && !shown.life.activeSelf);
	}

	[Fact]
	public void TheStoreAddsGoldAndSellsPowerCores ()
	{
		Texts("MoneyNum", "PCNum");
		Store store = Add<Store>("Store");
		Add<Gold>("Gold");
		control.powerCore = 2;
		control.gmMoney = 0;
		store.AddGold(80);
		Assert.Equal(80, SavedGold());
		store.PowerCore(2);
		// Store option 2 adds three cores for 50 gold, so 2 cores become 5 and 80 gold becomes 30.
		Assert.Equal((5, 30), (control.powerCore, SavedGold()));
		Assert.False(store.pannel.activeSelf);
		Host.Frame();
		Assert.Equal(("30", "5"), (Shown("MoneyNum"), Shown("PCNum")));
	}

	[Fact]
	public void ShortGoldInEveryShopSpendsNothingAndSaysSo ()
	{
		BallPurchase balls = Add<BallPurchase>();
		PaddlePurchase paddles = Add<PaddlePurchase>();
		PickAbilities abilities = Add<PickAbilities>();
		Store store = Add<Store>();
		var buys = new (Action, GameObject)[]
		{
			(balls.VirusPurchases, balls.message2), (balls.SurgePurchases, balls.message2), (balls.DDoSPurchases, balls.message2),
			(paddles.CtrlPurchases, paddles.message2), (paddles.VirusPurchases, paddles.message2),
			(paddles.SurgePurchases, paddles.message2), (paddles.DDoSPurchases, paddles.message2),
			(abilities.LifePurchases, abilities.message2), (abilities.MinningPurchases, abilities.message2),
			(abilities.DropPurchases, abilities.message2), (abilities.DuelPurchases, abilities.message2),
			(() => store.PowerCore(1), store.pGold), (() => store.PowerCore(4), store.pGold),
		};
		// Twenty gold is too little for every purchase in the list, and powerCore is expected to
		// stay at 3.
		control.gmMoney = 20;
		foreach (var (buy, message) in buys)
		{
			Hide(message);
			buy();
			Assert.True(message.activeSelf);
			Assert.Equal((20, 3), (control.gmMoney, control.powerCore));
		}
		// No save file is written when nothing is bought.
		Assert.False(File.Exists(saves + "/FWGame.dat"));
		Assert.Equal((0, 0, 0), (control.virusballLevel, control.ctrlPaddleLevel, control.ddosPaddleLevel));
		Assert.False(control.life || control.duel || control.surgeballUnlocked);
	}

	[Fact]
	public void ALockedBallPaddleOrAbilityIsNotSelected ()
	{
		BallPurchase balls = Add<BallPurchase>();
		PaddlePurchase paddles = Add<PaddlePurchase>();
		PickAbilities abilities = Add<PickAbilities>();
		control.ctrlballUlocked = false;
		for (int id = 0; id < 5; id++)
		{
			Hide(balls.message, paddles.message, abilities.message);
			balls.Selectball(id);
			paddles.SelectPaddle(id + 1);
			abilities.Selectball(id);
			// Ids 0 to 3 must each show every shop's message; id 4 is not checked.
			Assert.True(id == 4 || balls.message.activeSelf && paddles.message.activeSelf && abilities.message.activeSelf);
		}
		Assert.Equal((0, 0, 0), (control.ballType, control.paddleType, control.abilityB));
		Assert.True(balls.Pannel.activeSelf && paddles.Pannel.activeSelf && abilities.Pannel.activeSelf);
	}

	[Fact]
	public void GoldPacksPayOnlyWhenTheStoreAnswersPaid ()
	{
		Purchaser purchaser = Add<Purchaser>();
		Host.Frame();
		control.gmMoney = 0;
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			purchaser.BuyGold1();
			purchaser.BuyGold4();
			Assert.Equal(0, control.gmMoney);
			// Packs pay only once answerPaid is set; the four packs together come to 117500. Both
			// overrides are undone in finally.
			UnityPurchasing.answerPaid = true;
			purchaser.BuyGold1();
			purchaser.BuyGold2();
			purchaser.BuyGold3();
			purchaser.BuyGold4();
		}
		finally
		{
			UnityPurchasing.answerPaid = false;
			Console.SetOut(console);
		}
		Assert.Equal(117500, control.gmMoney);
		// The unpaid attempts log a failure for the product.
		Assert.Contains("OnPurchaseFailed: FAIL. Product: '75000cc'", log.ToString());
	}

	[Fact]
	public void TheChosenBallAndPaddleAreShown ()
	{
		UIBallSelect ball = Add<UIBallSelect>();
		UIPaddleSelect paddle = Add<UIPaddleSelect>();
		control.ballType = 2;
		control.paddleType = 4;
		Host.Frame();
		// Ball type 2 shows only OverChared and paddle type 4 shows only OverLord.
		Assert.True(ball.OverChared.activeSelf && !ball.control.activeSelf && !ball.virus.activeSelf && !ball.OverLord.activeSelf);
		Assert.True(paddle.OverLord.activeSelf && !paddle.None.activeSelf && !paddle.control.activeSelf && !paddle.OverChared.activeSelf);
	}
}
