// The engine's part that the scenes would play: builds the intro scene, the game scene "test" and
// the prefabs in code, with the objects and fields the scripts use. The art is missing: sprites and
// sounds are blank. The positions let the plain physics of the engine stand-in play the fight: the
// player looks along +z at the enemy; the enemy's throws reach the player, or the shield when it
// has slid in front; the bonus rockets fly along -x into the truck's road.
using BehaviorDesigner.Runtime;
using UnityEngine;

namespace Start
{
	public static class Scenes
	{
		public static void Register()
		{
			Engine.RegisterScene("Intro", BuildIntro);
			Engine.RegisterScene("test", BuildTest);
			GameObject catalog = new GameObject("catalog");
			foreach (Projectile p in catalog.AddComponent<Projectile>().GetAllProjectiles())
				Prefab("Prefabs/projectiles/" + p.Name, p.PType == Projectile.ProjectileType.Other ? "Projectile" : "Projectile_" + p.PType, 1f, 0.2f);
			Object.Destroy(catalog);
			Prefab("Prefabs/projectiles/LaserBall", "Projectile_Laser", 1f, 0.2f);
			Prefab("Prefabs/projectiles/Rocket4", "Projectile_Rocket", 1f, 0.2f);
			Engine.RegisterPrefab("Prefabs/projectiles/FireBeamMobile", new GameObject("FireBeamMobile")).AddComponent<EffectSettings>();
			Prefab("Prefabs/coin", "Coin", 20f, 0.3f);
			foreach (string upgrade in new[] { "UpgradePower", "UpgradeFireRate", "UpgradeAccuracy" })
				Prefab("Prefabs/upgrades/" + upgrade, upgrade, 20f, 0.3f);
			Engine.RegisterPrefab("Prefabs/Detonator-Sounds", new GameObject("Detonator-Sounds"));
		}

		private static void Prefab(string path, string tag, float mass, float radius)
		{
			GameObject prefab = Engine.RegisterPrefab(path, new GameObject(path.Substring(path.LastIndexOf('/') + 1)));
			prefab.tag = tag;
			prefab.AddComponent<Rigidbody>().mass = mass;
			prefab.AddComponent<Collider>().radius = radius;
		}

		private static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
		{
			GameObject go = new GameObject(name);
			go.transform.position = new Vector3(x, y, z);
			go.transform.parent = parent == null ? null : parent.transform;
			return go;
		}

		private static SpriteRenderer Sprite(string name, float x, float y, bool shown, GameObject parent = null)
		{
			SpriteRenderer sprite = Make(name, x, y, 0f, parent).AddComponent<SpriteRenderer>();
			sprite.enabled = shown;
			return sprite;
		}

		private static GUIText Text(string name, string text, GameObject parent = null)
		{
			GUIText guiText = Make(name, 0f, 0f, 0f, parent).AddComponent<GUIText>();
			guiText.text = text;
			return guiText;
		}

		private static void BuildIntro()
		{
			Intro intro = Make("Intro", 0f, 0f, 0f).AddComponent<Intro>();
			intro.Loadert = Sprite("Loader", 0f, 0f, false).gameObject;
			Make("ToastStyle", 0f, 0f, 0f).AddComponent<EvdaVel.DefaultToastGUIStyle>().defaultToastGUIStyle = new GUIStyle();
		}

		// Scripts start in the order their objects are made: GameInfo comes after the others, since
		// its Start hides, in a bonus level, the enemy that they look up; the trucks come last, as
		// GameInfo's Start hides them or, in a bonus level, shows them with the bar already reset.
		private static void BuildTest()
		{
			GameObject healthBar = Make("HealthBar", 0f, 0f, 0f);
			EnergyBar bar = healthBar.AddComponent<EnergyBar>();
			healthBar.AddComponent<EnergyBarRenderer>();

			GameObject enemy = Make("RigDoll 2", 0f, 2f, 12f);
			enemy.AddComponent<Animator>();
			enemy.AddComponent<AudioSource>();
			enemy.AddComponent<BehaviorTree>();
			enemy.AddComponent<RagdollHelper>();
			enemy.AddComponent<PerlinShake>();
			enemy.AddComponent<Coin>();
			enemy.AddComponent<Upgrade>();
			enemy.AddComponent<Collider>().radius = 1.5f;
			enemy.AddComponent<KickBack>().Enemy = enemy.transform;
			enemy.AddComponent<EnemyMoving>();
			enemy.AddComponent<OnHit>().bar = bar;
			GameObject helmet = Make("Helmet", 0f, 3.6f, 12f, enemy);

			GameObject you = Make("You", 0f, 1f, 0f);
			you.tag = "MainCamera";
			you.AddComponent<Camera>();
			you.AddComponent<AudioSource>();
			you.AddComponent<PerlinShake>();
			you.AddComponent<Collider>().radius = 5f;
			you.AddComponent<onHitByEnemy>();
			you.AddComponent<CheckBounds>();

			GameObject launcher = Gun("Launcher", ShootLogic.GunType.Laucher, enemy);
			launcher.AddComponent<Projectile>();
			GameObject laserGun = Gun("LaserGun", ShootLogic.GunType.LaserGun, enemy);
			laserGun.SetActive(false);

			Camera camera2d = Make("Camera2D", 0f, 0f, -10f).AddComponent<Camera>();
			camera2d.orthographic = true;
			camera2d.orthographicSize = 3f;
			GameObject shield = Make("Shield", 2.209658f, 4.25f, 7f);
			shield.AddComponent<Collider>().radius = 2.3f;
			GameObject shootButton = Button("Shoot", 4f);
			Shoot shoot = shootButton.AddComponent<Shoot>();
			shoot.RocketLauncher = launcher;
			shoot.LaserGun = laserGun;
			shoot.Camera2d = camera2d;
			GameObject coverButton = Button("Cover", -4f);
			coverButton.AddComponent<AudioSource>();
			coverButton.AddComponent<PerlinShake>();
			Cover cover = coverButton.AddComponent<Cover>();
			cover.Shield = shield;
			cover.Camera2d = camera2d;

			GameObject equipment = Make("Equipment", 0f, 0f, 0f);
			InvDatabase database = equipment.AddComponent<InvDatabase>();
			string[] items = { "Sword", "Shield", "Helmet", "Boots" };
			for (int i = 0; i < items.Length; i++)
				database.items.Add(new InvBaseItem { id = i + 1, name = items[i], minItemLevel = 1, maxItemLevel = 10 });
			InvEquipment inventory = equipment.AddComponent<InvEquipment>();
			equipment.AddComponent<EquipItems>().itemIDs = new[] { 1, 2 };
			Make("EquipButton", 0f, 0f, 0f).AddComponent<EquipRandomItem>().equipment = inventory;
			SetWeight weight = Make("Weight", 0f, 0f, 0f).AddComponent<SetWeight>();
			weight.weightIndicator = Make("WeightIndicator", 0f, 0f, 0f).transform;
			weight.Percentage = 50f;
			Make("MoveTween", 0f, 2f, 0f).AddComponent<MoveTween>();
			Make("MovePoint1", -3f, 2f, 12f).AddComponent<MovePoint>();
			Make("MovePoint2", 3f, 2f, 12f).AddComponent<MovePoint>();

			GameObject shopUI = Make("ShopUI", 0f, 0f, 0f);
			foreach (string pip in new[] { "Power", "FireRate", "Accuracy" })
				for (int i = 1; i <= 8; i++)
					Sprite(pip + i, 0f, 0f, false, shopUI);
			GameObject info = Make("GameInfo", 0f, 0f, 0f);
			// TouchToMouse finds the enemy in its Start, before GameInfo's may hide it.
			info.AddComponent<TouchToMouse>();
			GameInfo game = info.AddComponent<GameInfo>();
			game.UpgradeCost = Text("UpgradeCost", "", shopUI);
			game.bar = bar;
			game.Strengthbar = Make("StrengthBar", 0f, 0f, 0f).AddComponent<EnergyBar>();
			game.Weaponbar = Make("WeaponBar", 0f, 0f, 0f).AddComponent<EnergyBar>();
			game.LevelID = Text("LevelID", "1");
			game.LevelText = Text("LevelText", "Level");
			game.TimerText = Text("TimerText", "90");
			game.YouWin = Text("YouWin", "You win");
			game.YouLose = Text("YouLose", "You lose");
			game.CreditsText = Text("CreditsText", "0");
			game.Enemy = enemy;
			game.You = you;
			game.Helmet = helmet;
			game.Launcher = launcher;
			game.LaserGun = laserGun;
			game.ShopUI = shopUI;
			game.LevelEndedButtonPanel = Make("LevelEndedButtonPanel", 0f, 0f, 0f);
			game.GameMenu = Make("GameMenu", 0f, 0f, 0f);
			game.BonusUI = Make("BonusUI", 0f, 0f, 0f);
			game.BonusUI.SetActive(false);
			Sprite("Tutorial", 0f, 0f, false);
			Sprite("Loading1", 0f, 0f, false);
			info.AddComponent<GestureDetector>();

			Transform truckStart = Make("TruckStart", -30f, 1.5f, 6f).transform;
			Transform truckEnd = Make("TruckEnd", -6f, 1.5f, 6f).transform;
			GameObject damaged = Make("Truck_damaged", -30f, 1.5f, 6f);
			GameObject truck = Make("Truck", -30f, 1.5f, 6f);
			truck.AddComponent<PerlinShake>();
			truck.AddComponent<Collider>().radius = 1.5f;
			DriveTruck drive = truck.AddComponent<DriveTruck>();
			drive.DamagedTruck = damaged.transform;
			drive.startMarker = truckStart;
			drive.endMarker = truckEnd;
			truck.AddComponent<OnRocketImpact>().bar = bar;
		}

		// A gun before the player's eyes; its shots start at its muzzle and fly along +z to the
		// enemy, its bonus rockets along -x.
		private static GameObject Gun(string name, ShootLogic.GunType type, GameObject enemy)
		{
			GameObject gun = Make(name, 0.6f, 1.5f, 6f);
			ShootLogic logic = gun.AddComponent<ShootLogic>();
			logic.Guntype = type;
			logic.Enemy = enemy.transform;
			logic.startpos = Make(name + "Muzzle", 0.6f, 1.5f, 6f, gun).transform;
			gun.AddComponent<ShootAnim>();
			return gun;
		}

		private static GameObject Button(string name, float x)
		{
			GameObject button = Sprite(name, x, -2f, true).gameObject;
			button.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 1.6f);
			return button;
		}
	}
}
