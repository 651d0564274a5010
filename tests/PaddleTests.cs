/*
 * Covers the paddles: following touch, mouse and drag input; caught power-up drops and the flags
 * they set; the timed effects on the Virus paddle; ability cooldown masks; ultra shots; and the
 * triple-tap specials, which depend on the paddle type and need a power core in use. TripleTap and
 * SecondGunPickup are shared steps, and timed effects are checked just before and just after their
 * expected end.
 */
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class PaddleTests : World
{
	/// <summary>
	/// One touch in the Ended phase held for three frames, then cleared, counts as the triple tap.
	/// </summary>
	static void TripleTap ()
	{
		Host.SetTouches(new Touch { position = new Vector2(540f, 100f), phase = TouchPhase.Ended });
		Host.Frames(3);
		Host.SetTouches();
	}

	/// <summary>
	/// Reads only the world x of a component's transform.
	/// </summary>
	static float X (Component c) { return c.transform.position.x; }

	[Fact]
	public void PaddlesFollowTheTouchTheMouseAndADrag ()
	{
		Virus virus = Spawn<Virus>(PaddlePrefab(), 5f, 0.5f);
		PlasmaExt ext = Make("Ext").AddComponent<PlasmaExt>();
		ext.transform.position = new Vector3(5f, 1.5f, 0f);
		UIPosition label = Make("Label").AddComponent<UIPosition>();
		label.transform.position = new Vector3(5f, 2f, 0f);
		label.paddle = virus.gameObject;
		// Touch x 270 leads to x 2.5, but after two frames the paddle has only got from 5 to 3, so
		// it eases toward its target. The extension and the label follow its x, and the extension
		// keeps its own y.
		Host.SetTouches(new Touch { position = new Vector2(270f, 100f) });
		Host.Frames(2);
		Assert.Equal(3f, X(virus), 4);
		Host.Frames(5);
		Assert.Equal((2.5f, 2.5f, 2.5f, 1.5f), (X(virus), X(ext), X(label), ext.transform.position.y));
		// Touch x 0 leaves the paddle at 2, no lower.
		Host.SetTouches(new Touch { position = new Vector2(0f, 100f) });
		Host.Frames(5);
		Assert.Equal(2f, X(virus));
		Host.SetTouches();

		Plasma plasma = Add<Plasma>("Plasma");
		plasma.transform.position = new Vector3(5f, 0.5f, 0f);
		// Mouse x 1080 moves the plasma paddle from 5 to 6 in five frames and on to 8 in twenty
		// more.
		Host.SetMouse(new Vector3(1080f, 300f, 0f));
		Host.Frames(5);
		Assert.Equal(6f, X(plasma), 4);
		Host.Frames(20);
		Assert.Equal(8f, X(plasma));

		Paddle paddle = Add<Paddle>("Paddle");
		paddle.transform.position = new Vector3(5f, 0.5f, 0f);
		Host.SetMouse(new Vector3(324f, 900f, 0f));
		Host.MouseDrag(paddle.gameObject);
		// A drag with the mouse at x 324 puts the paddle at x 3 and leaves its y unchanged.
		Assert.Equal(new Vector3(3f, 0.5f, 0f).ToString(), paddle.transform.position.ToString());
	}

	[Fact]
	public void CaughtPowerUpsSetTheirEffectsAndGo ()
	{
		GameObject paddle = Make("Paddle", "paddle");
		// Each effect number turns on one flag, checked together below; Guns on any PowerUpDrop
		// sets gunsOut too.
		foreach (int effect in new[] { 1, 2, 3, 4, 7, 8, 9 })
		{
			PowerUpDrop drop = Add<PowerUpDrop>("Drop");
			drop.pUPNum = effect;
			Host.Contact(drop.gameObject, paddle);
		}
		Assert.True(GameManagerM.gunsOut && Virus.large && Virus.multiBall && Virus.SpeedP && Virus.small && PowerUps.sparkUp && GameManagerM.slowP);
		GameManagerM.gunsOut = false;
		Add<PowerUpDrop>("Menu").Guns();
		Assert.True(GameManagerM.gunsOut);

		PowerUps powers = Add<PowerUps>("Powers");
		powers.sparks.SetActive(false);
		powers.sparks.AddComponent<Sparcks>().sparcks = powers.sparks;
		Host.Frame();
		// The caught drops must already be destroyed.
		Assert.Null(GameObject.Find("Drop"));
		Assert.True(powers.sparks.activeSelf);
		// Sparks last 7 seconds: off by 7.1, and after a new pickup still on at 6.9 but off by
		// 7.1.
		Host.Run(7.1f);
		Assert.False(powers.sparks.activeSelf);
		Host.Run(2f);
		PowerUpDrop again = Add<PowerUpDrop>("Drop");
		again.pUPNum = 8;
		Host.Contact(again.gameObject, paddle);
		Host.Run(6.9f);
		Assert.True(powers.sparks.activeSelf);
		Host.Run(0.2f);
		Assert.False(powers.sparks.activeSelf);
	}

	[Fact]
	public void TheVirusPaddleAppliesEachPowerUpForItsTime ()
	{
		Virus virus = Spawn<Virus>(PaddlePrefab(), 5f, 0.5f);
		virus.paddle = new Sprite();
		virus.paddleGunz = new Sprite();
		SpriteRenderer look = virus.GetComponent<SpriteRenderer>();
		GameManagerM.gunsOut = true;
		Host.Frame();
		Assert.Same(virus.paddleGunz, look.sprite);
		// Guns last about 5 seconds, firing 20 lasers straight up at speed 10 before the sprite
		// goes back.
		Host.Run(5.2f);
		Assert.Same(virus.paddle, look.sprite);
		Assert.Equal(20, Clones("laser"));
		Assert.Equal(new Vector2(0f, 10f), GameObject.Find("laser(Clone)").GetComponent<Rigidbody2D>().velocity);
		SecondGunPickup();

		foreach (bool large in new[] { true, false })
		{
			Virus.large = large;
			Virus.small = !large;
			Host.Frames(2);
			// Large or small shows only its own paddle and hides the normal one, which returns
			// after about 6 seconds.
			Assert.True(virus.largePaddle.activeSelf == large && virus.smallPaddle.activeSelf != large && !virus.normalPaddle.activeSelf);
			Host.Run(6.1f);
			Assert.True(virus.normalPaddle.activeSelf && !virus.largePaddle.activeSelf && !virus.smallPaddle.activeSelf);
		}

		Virus.multiBall = true;
		Host.Frame();
		// The multi-ball flag spawns a BallMulti moving straight up at 8.
		Assert.Equal(new Vector2(0f, 8f), GameObject.Find("BallMulti(Clone)").GetComponent<Rigidbody2D>().velocity);

		Virus.SpeedP = true;
		Host.Frame();
		// Speed-up sets 100; once it wears off after 4 seconds a slow-down sets 4, and after that
		// the normal 50 is expected.
		Assert.Equal(100f, virus.speed);
		Host.Run(4.1f);
		GameManagerM.slowP = true;
		Host.Frame();
		Assert.Equal(4f, virus.speed);
		Host.Run(4.1f);
		Assert.Equal(50f, virus.speed);

		Object.Destroy(virus.gameObject);
		Host.Frame();
		// The Plasma paddle must fire its guns at the same rate once the Virus paddle is gone.
		Add<Plasma>("Plasma").gameObject.AddComponent<SpriteRenderer>();
		SecondGunPickup();
	}

	/// <summary>A second gun pickup 3 s into the first restarts the 5 s of guns at the same rate of fire.</summary>
	static void SecondGunPickup ()
	{
		GameManagerM.gunsOut = true;
		Host.Run(3f);
		int shots = Clones("laser");
		GameManagerM.gunsOut = true;
		Host.Frame();
		Host.Run(3.9f);
		Assert.Equal(shots + 16, Clones("laser"));
		Host.Run(2f);
		Assert.Equal(shots + 20, Clones("laser"));
	}

	[Fact]
	public void PowerButtonsSetTheirFlagsAndTheCooldownsDriveTheMasks ()
	{
		PowerUps powers = Add<PowerUps>("Powers");
		AbilityPaddleCountDown paddleButton = Add<AbilityPaddleCountDown>();
		paddleButton.darkMask = Add<Image>("PaddleMask");
		Ability2CountDown second = Add<Ability2CountDown>();
		second.darkMask = Add<Image>("SecondMask");
		Host.Frame();
		// Both cooldowns read half full after 30 seconds and are done by 60.1, so each lasts about
		// 60 seconds.
		Host.Run(30f);
		Assert.True(paddleButton.darkMask.enabled && second.darkMask.enabled);
		Assert.Equal(0.5f, paddleButton.darkMask.fillAmount, 2);
		Assert.Equal(0.5f, second.darkMask.fillAmount, 2);
		Host.Run(30.1f);
		Assert.False(paddleButton.darkMask.enabled || second.darkMask.enabled);

		powers.Guns();
		powers.Ultra();
		powers.Grow();
		powers.AMBall();
		Assert.True(GameManagerM.gunsOut && GameManagerM.Ultra && GameManagerM.large && GameManagerM.AMBall);
	}

	[Fact]
	public void UltraShotsClimbAndSplitAndTheCoreButtonMasksAtZero ()
	{
		Add<Paddle>("Paddle");
		GameManagerM.Ultra = true;
		Host.Frame();
		// The ultra flag fires two ultra shots and is cleared.
		Assert.Equal(2, Clones("ultra"));
		Assert.False(GameManagerM.Ultra);

		PlasmaUltra shot = Add<PlasmaUltra>("Shot");
		shot.gameObject.AddComponent<Rigidbody2D>();
		Host.Contact(shot.gameObject, Make("Brick"));
		// A brick doesn't stop an ultra shot, while the top edge destroys it and leaves two
		// multiBall clones.
		Assert.Equal(new Vector2(0f, 10f), shot.GetComponent<Rigidbody2D>().velocity);
		Host.Contact(shot.gameObject, Make("Top", "Top"));
		Host.Frame();
		Assert.False(shot);
		Assert.Equal(2, Clones("multiBall"));

		Texts("PCNum");
		control.powerCore = 1;
		Ability1Count core = Add<Ability1Count>();
		core.darkMask = Add<Image>("CoreMask");
		Host.Frame();
		// With one core the mask is off; firing spends it to 0 and masks, and firing again spends
		// nothing more.
		Assert.False(core.darkMask.enabled);
		core.Fire();
		Assert.Equal((0, "0", true), (control.powerCore, Shown("PCNum"), core.darkMask.enabled));
		core.Fire();
		Assert.Equal((0, "0"), (control.powerCore, Shown("PCNum")));
	}

	[Fact]
	public void ATripleTapFiresTheMultiSpecialAndSpendsTheCore ()
	{
		control.paddleType = 1;
		control.ctrlPaddleLevel = 2;
		// Paddle type 1 at level 2 fires three multi-balls and uses up the core in use.
		Spawn<Virus>(PaddlePrefab(), 5f, 0.5f);
		GameManagerM.powerCoreUse = 1;
		TripleTap();
		Assert.Equal((3, 0), (Clones("BallMulti"), GameManagerM.powerCoreUse));
	}

	[Fact]
	public void EachSpecialFiresItsPatternOnlyWithACoreInUse ()
	{
		GameObject prefab = PaddlePrefab();
		control.paddleType = 2; control.virusPaddleLevel = 3;
		Virus trojan = Spawn<Virus>(prefab);
		// Without a core in use the tap fires nothing; the 0.3-second run puts a gap before the
		// next tap.
		TripleTap();
		Assert.Equal(0, Clones("ultra"));
		Host.Run(0.3f);
		GameManagerM.powerCoreUse = 1;
		TripleTap();
		Assert.Equal((3, 0), (Clones("ultra"), GameManagerM.powerCoreUse));
		Object.Destroy(trojan.gameObject);

		control.paddleType = 3;
		Virus ddos = Spawn<Virus>(prefab);
		GameManagerM.powerCoreUse = 1;
		TripleTap();
		Host.Run(0.1f);
		// The DDoS special adds two balls every 0.2 seconds after the first.
		foreach (int balls in new[] { 1, 3, 5, 7 })
		{
			Assert.Equal(balls, Clones("DDoSBall"));
			Host.Run(0.2f);
		}
		Object.Destroy(ddos.gameObject);

		control.paddleType = 4; control.ddosPaddleLevel = 3;
		Virus missile = Spawn<Virus>(prefab);
		missile.paddleGunz = new Sprite();
		GameManagerM.powerCoreUse = 1;
		TripleTap();
		// The missile special fires two bigGunz per volley about every 1.5 seconds, three volleys
		// in all. The gun sprite is cleared between 3.05 and 3.25 seconds.
		Assert.Equal(2, Clones("bigGunz"));
		Host.Run(1.55f);
		Assert.Equal(4, Clones("bigGunz"));
		Host.Run(1.5f);
		Assert.Equal(6, Clones("bigGunz"));
		Assert.Same(missile.paddleGunz, missile.GetComponent<SpriteRenderer>().sprite);
		Host.Run(0.2f);
		Assert.Null(missile.GetComponent<SpriteRenderer>().sprite);

		GameObject small = Make("Trojan shot");
		small.AddComponent<VirussmBall>().explosion = Make("Blast");
		// The small virus ball lasts about 8 seconds before going, leaving one Blast.
		Host.Run(7.9f);
		Assert.True(small);
		Host.Run(0.2f);
		Assert.False(small);
		Assert.Equal(1, Clones("Blast"));
	}

	[Fact]
	public void TheLaserWallIsSizedFromItsWidthAndLength ()
	{
		Laserwall wall = Make("Wall").AddComponent<Laserwall>();
		foreach (string part in new[] { "laser_add", "laser_alpha" })
		{
			GameObject g = Make(part);
			g.AddComponent<ParticleSystem>();
			g.AddComponent<ParticleSystemRenderer>();
			Set(wall, part, g);
		}
		Set(wall, "trf_scaleController", Make("Scale"));
		wall.length = 10f; wall.width = 0.2f; wall.OvarAll_Size = 2f;
		Host.Frame();
		foreach (string part in new[] { "laser_add", "laser_alpha" })
		{
			Assert.Equal(0.2f, GameObject.Find(part).GetComponent<ParticleSystem>().main.startSize);
			// The start size follows the width, and the length scale is length divided by
			// OvarAll_Size (10 / 2 = 5).
			Assert.Equal(5f, GameObject.Find(part).GetComponent<ParticleSystemRenderer>().lengthScale, 4);
		}
		// The scale object gets OvarAll_Size on every axis.
		Assert.Equal(new Vector3(2f, 2f, 2f), GameObject.Find("Scale").transform.localScale);
	}
}
