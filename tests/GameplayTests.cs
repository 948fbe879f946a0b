// One test a feature of the game, played through the start program's scenes and commands.
using System;
using System.IO;
using System.Linq;
using BehaviorDesigner.Runtime;
using Start;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameplayTests : Play
{
	[Fact]
	public void IntroTouchLoadsTheGameAndKeepsTheToastStyle()
	{
		Engine.Step();
		Assert.False(Find<SpriteRenderer>("Loader").enabled);
		Engine.Step(new[] { new Touch(new Vector2(400, 240), TouchPhase.Began) });
		Engine.Step();
		Assert.NotNull(GameObject.Find("GameInfo"));
		Assert.Null(GameObject.Find("Intro"));
		Assert.NotNull(GameObject.Find("ToastStyle"));
		Assert.NotNull(EvdaVel.ToastBuilder.DefaultGUIStyle);
	}

	[Fact]
	public void TheTutorialShowsForThreeAndAHalfSecondsThenPlayBegins()
	{
		Run("tap 400 240", "wait 3");
		Assert.Equal(GameInfo.GameStates.Tutorial, GameInfo.GameState);
		Assert.True(Find<SpriteRenderer>("Tutorial").enabled);
		Assert.Contains("[anim] RigDoll 2: Dance", Log);
		Run("wait 0.6");
		Assert.Equal(GameInfo.GameStates.Playing, GameInfo.GameState);
		Assert.False(Find<SpriteRenderer>("Tutorial").enabled);
		Assert.True(Find<SpriteRenderer>("Shoot").enabled);
		Assert.Equal(1, GameInfo.Level);
		Assert.Equal(1, GameInfo.PowerLevel);
		Assert.Null(GameObject.Find("Helmet"));
	}

	[Fact]
	public void ShootingThrowsAtTheEnemyAndASecondTapASecondLaterFiresAgain()
	{
		Fight();
		int credits = GameInfo.Credits;
		Run("tap Shoot", "wait 1", "tap Shoot", "wait 1");
		Assert.Equal(2, Log.Split("[sound] sounds/Shot").Length - 1);
		Assert.Equal(90, Health);
		Assert.Equal(credits + 2, GameInfo.Credits);
		Run("key Space", "wait 0.5");
		Assert.Equal(3, Log.Split("[sound] sounds/Shot").Length - 1);
		Assert.Matches("RigDoll 2: (Throw|SoccerTackle)", Log);
	}

	[Fact]
	public void AThreeFingerSwipeSwapsToTheLaserGunAndBack()
	{
		Fight();
		Run("swipe 1 200 0");
		Assert.Contains("Swipe (300.0, 240.0) (200.0, 0.0)", Log);
		Assert.NotNull(GameObject.Find("Launcher"));
		Run("swipe 3 200 0", "tap Shoot", "wait 0.5");
		Assert.Contains("TrippleSwipe", Log);
		Assert.Null(GameObject.Find("Launcher"));
		Assert.Equal(80, Health);
		Assert.Equal(50f, GameObject.Find("FireBeamMobile(Clone)").GetComponent<EffectSettings>().MoveSpeed);
		Run("swipe 3 200 0");
		Assert.NotNull(GameObject.Find("Launcher"));
		Assert.Null(GameObject.Find("LaserGun"));
	}

	[Fact]
	public void TheKillingHitRagdollsTheEnemyWithADeathNoise()
	{
		Fight();
		Find<EnergyBar>("HealthBar").valueCurrent = 5;
		Run("tap Shoot", "wait 0.5");
		Assert.True(Find<RagdollHelper>("RigDoll 2").ragdolled);
		Assert.Contains("[sound] sounds/death_noise", Log);
		Assert.NotNull(GameObject.Find("coin(Clone)"));
		GameObject ground = new GameObject("Ground");
		ground.tag = "Terrain";
		GameObject.Find("RigDoll 2").SendMessage("OnCollisionEnter", new Collision(ground));
	}

	[Fact]
	public void TheEnemyAttacksFromEightSecondsAndWalksForTwoSeconds()
	{
		Fight();
		Run("wait 4.2");
		Assert.Matches("RigDoll 2: (Throw|SoccerTackle)", Log);
		Run("wait 6");
		BehaviorTree tree = Find<BehaviorTree>("RigDoll 2");
		Assert.True(GameInfo.EnemyIsWalking);
		Assert.True(tree.enabled);
		Run("wait 2");
		Assert.False(GameInfo.EnemyIsWalking);
		Assert.False(tree.enabled);
	}

	[Fact]
	public void EachThrowThatReachesThePlayerCountsAHit()
	{
		Fight();
		Run("wait 4.5");
		Assert.Equal(1, GameInfo.TimesHitByEnemy);
		Assert.Null(GameObject.Find("Banana(Clone)"));
		Assert.Matches(@"\[sound\] sounds/(Squish|Squish2)\s", Log);
	}

	[Fact]
	public void TheShieldInFrontTakesTheEnemysThrows()
	{
		Fight();
		Run("tap Cover", "wait 7");
		Assert.Equal(0f, GameObject.Find("Shield").transform.position.x, 3);
		Assert.Contains("[sound] sounds/metal", Log);
		Assert.Equal(0, GameInfo.TimesHitByEnemy);
		Assert.NotNull(GameObject.Find("Banana(Clone)"));
		Run("tap Cover", "wait 3");
		Assert.Equal(2.209658f, GameObject.Find("Shield").transform.position.x, 3);
		Assert.Equal(1, GameInfo.TimesHitByEnemy);
	}

	[Fact]
	public void TouchingACoinOrAPowerUpCollectsIt()
	{
		Fight();
		int credits = GameInfo.Credits;
		Find<Coin>("RigDoll 2").ShootCoin(1);
		Run("tap coin(Clone)");
		Assert.Equal(credits + 1, GameInfo.Credits);
		Assert.Null(GameObject.Find("coin(Clone)"));
		// A second finger taps a coin while the first rests on the screen.
		Find<Coin>("RigDoll 2").ShootCoin(1);
		Vector2 coin = Camera.main.WorldToScreenPoint(GameObject.Find("coin(Clone)").transform.position);
		Engine.Step(new[] { new Touch(new Vector2(10, 10), TouchPhase.Stationary), new Touch(coin, TouchPhase.Began) });
		Assert.Equal(credits + 2, GameInfo.Credits);
		Find<Upgrade>("RigDoll 2").ShootUpgrade(Upgrade.Upgrades.UpgradePower);
		Run("tap UpgradePower(Clone)");
		Assert.Equal(2, GameInfo.PowerLevel);
		Assert.Equal(credits + 2, GameInfo.Credits);
	}

	[Fact]
	public void AWinShowsTheLevelFinishedPanelAfterTwoSeconds()
	{
		Fight();
		Find<EnergyBar>("HealthBar").valueCurrent = 0;
		Run("wait 0.1");
		Assert.True(Find<GUIText>("YouWin").enabled);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.Contains("[sound] sounds/applause", Log);
		Run("wait 6");
		Assert.Null(GameObject.Find("LevelEndedButtonPanel"));
		Run("wait 1");
		Assert.Equal(GameInfo.GameStates.LevelFinished, GameInfo.GameState);
		Assert.NotNull(GameObject.Find("LevelEndedButtonPanel"));
	}

	[Fact]
	public void TheShopSellsAnUpgradeAndSavesIt()
	{
		Run("tap 400 240");
		GameInfo.Credits = 200;
		Run("send GameInfo OpenShop");
		Assert.Equal(GameInfo.GameStates.Shop, GameInfo.GameState);
		Assert.Equal(0f, Time.timeScale);
		Run("send GameInfo PowerlevelUpgrade");
		Assert.Equal(85, GameInfo.Credits);
		Assert.Equal(2, GameInfo.PowerLevel);
		Assert.True(Find<SpriteRenderer>("Power2").enabled);
		Assert.False(Find<SpriteRenderer>("Power3").enabled);
		Assert.Equal("Upgrade cost: 120 cred", Find<GUIText>("UpgradeCost").text);
		Assert.Contains("[sound] sounds/upgrade", Log);
		Assert.Contains("PowerLevel\t2", File.ReadAllText(PlayerPrefs.FilePath));
	}

	[Fact]
	public void TheNextLevelAfterTheFirstIsABonusLevelWithATruckToDestroy()
	{
		Fight();
		Run("send GameInfo DoNextLevel", "wait 0.1");
		Assert.Equal(2, GameInfo.Level);
		Assert.Equal(GameInfo.GameStates.Bonus, GameInfo.GameState);
		Assert.Null(GameObject.Find("RigDoll 2"));
		Assert.Equal("Bonus!", Find<GUIText>("LevelText").text);
		Assert.Equal(120, Health);
		Transform truck = GameObject.Find("Truck").transform;
		float start = truck.position.x;
		Assert.InRange(start, -30f, -29f);
		int credits = GameInfo.Credits;
		Run("tap Shoot", "wait 1");
		Assert.InRange(truck.position.x, start + 1f, -6f);
		Assert.Equal(credits + 5, GameInfo.Credits);
		Assert.Equal(108, Health);
		Run("hold Shoot 9", "wait 1");
		Assert.Null(GameObject.Find("Truck"));
		Assert.NotNull(GameObject.Find("Truck_damaged"));
		Assert.Equal(credits + 50, GameInfo.Credits);
		Assert.True(Find<GUIText>("YouWin").enabled);
	}

	[Fact]
	public void ProgressIsKeptBetweenRuns()
	{
		Fight();
		GameInfo.Credits = 40;
		GameInfo.AccuracyLevel = 3;
		Run("key Escape");
		Restart();
		Run("tap 400 240");
		Assert.Equal(40, GameInfo.Credits);
		Assert.Equal(3, GameInfo.AccuracyLevel);
		Assert.Equal(1, GameInfo.Level);
	}

	[Fact]
	public void EscapeSavesAndPausesInTheMenuThatResumesOrCloses()
	{
		Fight();
		Run("key Escape");
		Assert.Equal(GameInfo.GameStates.Menu, GameInfo.GameState);
		Assert.NotNull(GameObject.Find("GameMenu"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(File.Exists(PlayerPrefs.FilePath));
		Run("send GameInfo ResumeGame");
		Assert.Equal(GameInfo.GameStates.Playing, GameInfo.GameState);
		Assert.Equal(1f, Time.timeScale);
		GameInfo.Credits = 7;
		Run("send GameInfo CloseGame");
		Assert.True(Engine.QuitRequested);
		Assert.Contains("Credits\t7", File.ReadAllText(PlayerPrefs.FilePath));
	}

	[Fact]
	public void ThePlayerIsPutBackOnTheEdgeOfThePlayArea()
	{
		Fight();
		Transform you = GameObject.Find("You").transform;
		you.position = new Vector3(20f, 5f, 3f);
		Engine.Step();
		Assert.Equal(new Vector3(14f, 2.4f, 0f).ToString(), you.position.ToString());
		you.position = new Vector3(-20f, -5f, 0f);
		Engine.Step();
		Assert.Equal(-14f, you.position.x);
		Assert.Equal(-1.222f, you.position.y);
	}

	[Fact]
	public void TheWeightIndicatorFollowsThePercentageButNotZero()
	{
		Fight();
		Transform indicator = GameObject.Find("WeightIndicator").transform;
		Assert.Equal(-0.85f, indicator.localPosition.x, 4);
		Find<SetWeight>("Weight").Percentage = 0f;
		Run("wait 0.1");
		Assert.Equal(-0.85f, indicator.localPosition.x, 4);
	}

	[Fact]
	public void TweensMoveTheirObjectsOverTime()
	{
		Fight();
		Transform bob = GameObject.Find("MoveTween").transform;
		float low = bob.position.y, high = bob.position.y;
		for (int i = 0; i < 30; i++)
		{
			Engine.Step();
			low = Math.Min(low, bob.position.y);
			high = Math.Max(high, bob.position.y);
		}
		Assert.Equal(1f, high - low, 2);
		Transform launcher = GameObject.Find("Launcher").transform;
		Run("tap Shoot");
		Assert.True(launcher.position.y > 1.5f);
		Run("wait 1");
		Assert.Equal(1.5f, launcher.position.y, 3);
	}

	[Fact]
	public void TheListedItemsAreEquippedAtStartAndAClickEquipsAnother()
	{
		Fight();
		InvEquipment equipment = Find<InvEquipment>("Equipment");
		Assert.Equal(new[] { 1, 2 }, equipment.equippedItems.Select(i => i.id));
		Assert.All(equipment.equippedItems, i => Assert.InRange(i.itemLevel, 1, 10));
		Assert.Null(Find<EquipItems>("Equipment"));
		Run("send EquipButton OnClick");
		Assert.Equal(3, equipment.equippedItems.Count);
	}

	[Fact]
	public void GuiLinesAreDrawnRotatedAboutTheirStart()
	{
		GUI.drawn.Clear();
		GuiHelper.DrawLine(new Vector2(10, 10), new Vector2(10, 40), Color.magenta, 3);
		GUI.Drawing line = GUI.drawn.Single();
		Assert.Equal(90f, line.rotation, 3);
		Assert.Equal(30f, line.position.width, 3);
		Assert.Equal(9f, line.position.y);
		Assert.Equal(Color.magenta, line.texture.GetPixel(0, 0));
		GUI.drawn.Clear();
		GuiHelper.DrawLine(new Vector2(0, 0), new Vector2(-8, 0), new Texture2D(2, 1));
		Assert.Equal(4, GUI.drawn.Count);
		Assert.Equal(180f, GUI.drawn[0].rotation, 3);
		Assert.Equal(0f, GUIUtility.rotation, 3);
	}
}
