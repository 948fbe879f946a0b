// The rules the game rests on: prices, defaults, brackets, intervals, damage, losing, bonus levels,
// gestures, and the edge cases the scripts handle.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RuleTests : Play
{
	/// <summary>
	/// Looks up a non-public instance method by name on the script's runtime type and invokes it
	/// with no arguments, returning the boxed result. If the name no longer matches a method,
	/// GetMethod yields null and the Invoke call throws.
	/// </summary>
	private static object Private(Component script, string method)
	{
		return script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
	}

	[Fact]
	public void MissingSavedValuesStartAtOneOrZeroAndThePriceCountsAllLevels()
	{
		// Only PowerLevel, FireRate and a login time of now are saved, so Level, AccuracyLevel and
		// Credits must come from their defaults, and no return bonus adds credits.
		File.WriteAllText(PlayerPrefs.FilePath, "PowerLevel\t3\nFireRate\t2\nPlayerLastLogin\t" + DateTime.Now + "\n");
		Restart();
		Run("tap 400 240");
		Assert.Equal(1, GameInfo.Level);
		Assert.Equal(1, GameInfo.AccuracyLevel);
		Assert.Equal(0, GameInfo.Credits);
		Run("send GameInfo OpenShop");
		// The 130 is checked against the saved levels above, so changing either saved value
		// changes the expected price.
		Assert.Equal("Upgrade cost: 130 cred", Find<GUIText>("UpgradeCost").text);
	}

	/// <summary>
	/// Each row gives hours away and the expected bonus. Half an hour earns nothing, and longer
	/// absences earn less: 2 hours gives 100, 50 hours gives 25, so with 10 starting credits the
	/// 2-hour case expects 110.
	/// </summary>
	[Theory]
	[InlineData(0.5, 0)]
	[InlineData(2, 100)]
	[InlineData(10, 80)]
	[InlineData(30, 50)]
	[InlineData(50, 25)]
	public void APlayerComingBackGetsABonusByHowLongTheyWereAway(double hours, int bonus)
	{
		File.WriteAllText(PlayerPrefs.FilePath, "Credits\t10\nPlayerLastLogin\t" + DateTime.Now.AddHours(-hours) + "\n");
		Restart();
		Run("tap 400 240");
		Assert.Equal(10 + bonus, GameInfo.Credits);
		// BonusUI should exist only when a bonus was paid, and in every row it must be gone after
		// 3.1 seconds.
		Assert.Equal(bonus > 0, GameObject.Find("BonusUI") != null);
		Run("wait 3.1");
		Assert.Null(GameObject.Find("BonusUI"));
	}

	[Fact]
	public void LevelFiveAndUpWearsTheHelmet()
	{
		File.WriteAllText(PlayerPrefs.FilePath, "Level\t5\n");
		Restart();
		Fight();
		Assert.NotNull(GameObject.Find("Helmet"));
	}

	[Fact]
	public void ATwoFingerTouchSkipsTheTutorial()
	{
		Run("tap 400 240");
		// Both touches begin in the same step, and the test expects this to take the game straight
		// to Playing.
		Engine.Step(new[] { new Touch(new Vector2(100, 100), TouchPhase.Began), new Touch(new Vector2(200, 100), TouchPhase.Began) });
		Assert.Equal(GameInfo.GameStates.Playing, GameInfo.GameState);
	}

	[Fact]
	public void ProjectilesAreAvailableFromTheirLevel()
	{
		Fight();
		Projectile catalog = Find<Projectile>("Launcher");
		// Level is changed after the fight starts, so the expected IDs reflect level 1 at the
		// moment of the query.
		GameInfo.Level = 1;
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 22, 23, 25 }, catalog.GetAvailableProjectiles().Select(p => p.ID));
	}

	[Fact]
	public void AttacksComeFasterByLevelDownToTheirFloors()
	{
		Fight();
		KickBack kick = Find<KickBack>("RigDoll 2");
		ShootLogic gun = Find<ShootLogic>("Launcher");
		GameInfo.Level = 5;
		// Level 5 expects a 2.5 kick repeat and level 20 expects 1.8. FireRate 3 expects a 0.7
		// shot interval and FireRate 9 expects 0.3. Each value is compared to 4 decimal places.
		Assert.Equal(2.5f, (float)Private(kick, "GetRepeatKickValue"), 4);
		GameInfo.Level = 20;
		Assert.Equal(1.8f, (float)Private(kick, "GetRepeatKickValue"), 4);
		GameInfo.FireRate = 3;
		Assert.Equal(0.7f, (float)Private(gun, "GetShootInterval"), 4);
		GameInfo.FireRate = 9;
		Assert.Equal(0.3f, (float)Private(gun, "GetShootInterval"), 4);
		GameInfo.AccuracyLevel = 1;
		// At accuracy 1 the aim is sampled 50 times, and both x and y must stay within ±0.0875. At
		// accuracy 9 the vector must print exactly like Vector3.forward.
		for (int i = 0; i < 50; i++)
		{
			Vector3 aim = (Vector3)Private(gun, "GetProjectileVector");
			Assert.InRange(aim.x, -0.0875f, 0.0875f);
			Assert.InRange(aim.y, -0.0875f, 0.0875f);
		}
		GameInfo.AccuracyLevel = 9;
		Assert.Equal(Vector3.forward.ToString(), Private(gun, "GetProjectileVector").ToString());
	}

	// Sounds a hit may play besides its impact: the enemy's sayings (the first fifteen clips) and
	// the coins.
	private const string Sayings = @"aiii|ooh|haii|Sayings/\w+|coins2?";

	/// <summary>
	/// Each row gives a prefab name, the damage and credits each hit should bring, and the impact
	/// sounds that hit may play.
	/// </summary>
	[Theory]
	[InlineData("Apple_G", 5, 1, "Squish|Squish2")]
	[InlineData("Book1", 10, 3, "Punch|Punch2")]
	[InlineData("Iron_Rod", 15, 5, "Bighit|FryingPan")]
	[InlineData("concretePipe", 5, 1, "Punch|Punch2")]
	[InlineData("LaserBall", 20, 10, "Punch|Punch2")]
	public void AHitDamagesAndPaysByTheProjectilesTag(string name, int damage, int credits, string impact)
	{
		Fight();
		GameObject enemy = GameObject.Find("RigDoll 2");
		// Raising health to 10000 leaves room for 100 hits of up to 20 damage (2000 in total)
		// without ending the fight.
		Find<EnergyBar>("HealthBar").valueCurrent = 10000;
		int before = GameInfo.Credits, logged = Log.Length;
		for (int i = 0; i < 100; i++)
		{
			Rigidbody body = (Rigidbody)Object.Instantiate(Resources.Load("Prefabs/projectiles/" + name, typeof(Rigidbody)), Vector3.zero, new Quaternion());
			body.velocity = new Vector3(0f, 0f, 30f);
			// Each collision gets its own 0.6 seconds of game time, and the asserts expect all 100
			// hits to count.
			Time.time += 0.6f;
			enemy.SendMessage("OnCollisionEnter", new Collision(body.gameObject));
		}
		Assert.Equal(10000 - 100 * damage, Health);
		Assert.Equal(before + 100 * credits, GameInfo.Credits);
		// Only sounds logged after this test's start are checked, and each one must be the row's
		// impact, a saying or a coin sound.
		foreach (Match sound in Regex.Matches(Log.Substring(logged), @"\[sound\] sounds/(\S+)"))
			Assert.Matches("^(" + impact + "|" + Sayings + ")$", sound.Groups[1].Value);
	}

	[Fact]
	public void TheSixthHitLosesTheFightAndThePanelFollowsThreeSecondsLater()
	{
		Fight();
		// Five hits must leave the lose text hidden, and the sixth must show it. The state must
		// stay Playing after 9.9 seconds of waiting and be LevelFinished after 10.1.
		GameInfo.TimesHitByEnemy = 5;
		Engine.Step();
		Assert.False(Find<GUIText>("YouLose").enabled);
		GameInfo.TimesHitByEnemy = 6;
		Engine.Step();
		Assert.True(Find<GUIText>("YouLose").enabled);
		Run("wait 9.9");
		Assert.Equal(GameInfo.GameStates.Playing, GameInfo.GameState);
		Run("wait 0.2");
		Assert.Equal(GameInfo.GameStates.LevelFinished, GameInfo.GameState);
	}

	[Fact]
	public void TheFightIsLostWhenTheTimeRunsOut()
	{
		// LevelTime is set before Fight so that it applies to this fight.
		GameInfo.LevelTime = 5;
		Fight();
		Run("wait 5");
		Assert.True(Find<GUIText>("YouLose").enabled);
		Assert.Equal(0.3f, Time.timeScale);
	}

	/// <summary>
	/// Rows give the level before DoNextLevel. A bonus is expected only when the next level is 5,
	/// 10 or 17. Health should be 100 plus 10 per new level, so level 4 leads to 5 and expects 150.
	/// </summary>
	[Theory]
	[InlineData(2, false)]
	[InlineData(4, true)]
	[InlineData(9, true)]
	[InlineData(16, true)]
	public void LevelsTwoFiveTenAndSeventeenAreBonusLevels(int level, bool bonus)
	{
		Fight();
		GameInfo.Level = level;
		Run("send GameInfo DoNextLevel", "wait 0.1");
		Assert.Equal(level + 1, GameInfo.Level);
		Assert.Equal(bonus ? GameInfo.GameStates.Bonus : GameInfo.GameStates.Playing, GameInfo.GameState);
		Assert.Equal(bonus, GameObject.Find("Truck") != null);
		Assert.Equal(bonus, GameObject.Find("RigDoll 2") == null);
		Assert.Equal(100 + (level + 1) * 10, Health);
	}

	[Fact]
	public void ATruckWithoutAnEnergyBarStillCountsItsHits()
	{
		Fight();
		Run("send GameInfo DoNextLevel", "wait 0.1");
		// With the bar removed, ten seconds of holding Shoot must still destroy the truck through
		// its counted hits.
		Find<OnRocketImpact>("Truck").bar = null;
		Run("hold Shoot 10", "wait 1");
		Assert.Null(GameObject.Find("Truck"));
	}

	[Fact]
	public void AShopOpenedFromAFightResumesThatFight()
	{
		Fight();
		// The shot lands during the half-second wait. Resuming must return to the same level-1
		// fight with health 95, so the damage from the earlier hit is kept.
		Run("tap Shoot", "wait 0.5", "send GameInfo OpenShopWithResume", "send GameInfo DoNextLevel");
		Assert.Equal(GameInfo.GameStates.Playing, GameInfo.GameState);
		Assert.Equal(1, GameInfo.Level);
		Assert.Equal(95, Health);
	}

	[Fact]
	public void WithoutEnoughCreditsAnUpgradeOnlyPlaysTheErrorSound()
	{
		Fight();
		// The 114 credits are not enough for the upgrade, so credits and FireRate must stay as
		// they were and only the error sound should play.
		GameInfo.Credits = 114;
		Run("send GameInfo OpenShop", "send GameInfo GrenadelevelUpgrade");
		Assert.Equal(114, GameInfo.Credits);
		Assert.Equal(1, GameInfo.FireRate);
		Assert.Contains("[sound] sounds/error", Log);
	}

	/// <summary>
	/// Builds two touches mirrored around (400, 240), each spread pixels from the centre and both
	/// in the same phase.
	/// </summary>
	private static Touch[] Pinch(float spread, TouchPhase phase)
	{
		return new[] { new Touch(new Vector2(400 - spread, 240), phase), new Touch(new Vector2(400 + spread, 240), phase) };
	}

	[Fact]
	public void TouchesMakeTapsPinchesAndSwipesByFingers()
	{
		Fight();
		Run("tap 400 240", "swipe 2 0 150");
		Engine.Step(Pinch(20, TouchPhase.Began));
		Engine.Step(Pinch(120, TouchPhase.Moved));
		Engine.Step(Pinch(120, TouchPhase.Ended));
		// The Multiline pattern matches gesture names only at line starts, and their order is
		// compared as logged.
		string[] gestures = Regex.Matches(Log, @"^(Tap|Pinch|Swipe|DoubleSwipe|TrippleSwipe) ", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
		Assert.Equal(new[] { "Tap", "Tap", "DoubleSwipe", "Pinch" }, gestures);
		// The first finger starts at 400 - 20 = 380 and moves to 400 - 120 = 280, which gives the
		// logged start (380, 240) and the delta (-100, 0).
		Assert.Contains("Pinch (380.0, 240.0) (-100.0, 0.0)", Log);
	}

	[Fact]
	public void AShotFollowedAtOnceByTheSwapToTheLaserGunLeavesTheEnemyAttacking()
	{
		Fight();
		// The shot is followed at once by a three-finger swipe, and within 10 seconds the log must
		// show the enemy throwing or tackling.
		Run("tap Shoot", "swipe 3 200 0");
		int logged = Log.Length;
		Run("wait 10");
		Assert.Matches("RigDoll 2: (Throw|SoccerTackle)", Log.Substring(logged));
	}

	[Fact]
	public void EveryDefenceMoveCanBePlayed()
	{
		Fight();
		ShootLogic gun = Find<ShootLogic>("Launcher");
		for (int i = 0; i < 300; i++)
		{
			// The flag is cleared before each round so a new move can start, and two MoveNext
			// calls advance the coroutine past its first yield. Across 300 tries the roundhouse
			// must be played at least once.
			GameInfo.EnemyIsAnimating = false;
			IEnumerator move = gun.PlayDefenseAnimation();
			move.MoveNext();
			move.MoveNext();
		}
		Assert.Contains("RigDoll 2: Fight540RoundHouse", Log);
	}
}
