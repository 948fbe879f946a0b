/*
 * Runs one fight scene and moves the game between GameStates through SetState, with HUD, shop,
 * menu and bonus screens shown per state. The level, upgrade levels, credits and fight flags live
 * in static fields, and PlayerPrefs holds saved progress. Start either shows the tutorial or
 * resets the fight and calls StartGame, which loads saved values and sets the state. Update counts
 * down the timer and watches the enemy bar and hits taken, and EndFight moves the game to
 * LevelFinished. DoNextLevel increments Level and reloads the scene; the static fields outlive the
 * reload, which is how the new scene knows its level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using System.Linq.Expressions;


public class GameInfo : MonoBehaviour {
	/// <summary>
	/// KickBack reads the static GameState directly. Pause does nothing in SetState beyond closing
	/// the screens.
	/// </summary>
	public enum GameStates
	{
		Pause,
		Intro,
		Tutorial,
		Playing,
		LevelFinished,
		Loading,
		Outro,
		Shop,
		Bonus,
		Menu
	}

	public EnergyBar bar;
	public EnergyBar Strengthbar;
	public EnergyBar Weaponbar;
	public GUIText LevelID;
	public GUIText LevelText;
	public GUIText TimerText;
	public GUIText YouWin;
	public GUIText YouLose;
	/// <summary>
	/// Static values survive scene reloads, so credits, levels and fight flags carry from one fight
	/// into the next.
	/// </summary>
	public static int Credits;
	public GUIText CreditsText;
	public GUIText UpgradeCost;
	private float guitime;
	/// <summary>
	/// Holds Time.time from the last StartGame; Update subtracts it to get the elapsed fight time.
	/// </summary>
	private float initialTime;
	public static int Level = 1;
	public static int PowerLevel = 1;
	public static int FireRate = 1; 
	public static int AccuracyLevel = 1;
	public static int LevelTime = 90;
	public static int Score;
	public static float LevelTimeLeft;
	public static int ProjectilesFired;
	public static int ProjectilesHit;
	public static int TimesHitByEnemy;
	public static DateTime PlayerLastLogin;
	public static GameStates GameState;
	public static bool TutorialShown; 
	public static bool EnemyOnGround;
	public static bool EnemyDead;
	public static bool EnemyIsAnimating;
	public static bool EnemyIsWalking;
	GameObject Truck;
	/// <summary>
	/// Set by OpenShopWithResume so the next DoNextLevel resumes the fight instead of advancing the
	/// level.
	/// </summary>
	bool AfterShopResume = false;
	GameObject TruckDamaged; 
	public GameObject Enemy;
	public GameObject You;
	EnemySounds EnemySound;
	YouSounds YouSound;
	KickBack EnemyKickback;
	public GameObject LevelEndedButtonPanel;
	public GameObject ShopUI;
	public GameObject GameMenu;
	public GameObject BonusUI;
	public GameObject Helmet;
	public GameObject Launcher;
	public GameObject LaserGun;
	private bool isLaserGunActive = false;
	string _gesture = "";


	public void OnGesture(Gesture gest)
	{
		_gesture = gest.type.ToString() + " " + gest.start.ToString() + " " + gest.direction.ToString();
		Debug.Log(_gesture);


		
		if(gest.type == GestureType.TrippleSwipe)
		{
			// Each triple swipe toggles between the launcher and the laser gun.
			if(!isLaserGunActive)
			{
				isLaserGunActive = true;
				Launcher.SetActive(false);
				LaserGun.SetActive(true);
			
			}else{
				isLaserGunActive = false;
				Launcher.SetActive(true);
				LaserGun.SetActive(false);
			}
		}
	}



	/// <summary>
	/// Restores per-fight values only, leaving Level, upgrades and credits alone. Enemy health
	/// becomes 100 + Level × 10, so level 3 starts at 130.
	/// </summary>
	public void ResetGame()
	{
		EnemyIsAnimating = false;
		LevelTimeLeft = LevelTime;
		TimerText.text = LevelTimeLeft.ToString();
		ProjectilesFired = 0; 
		ProjectilesHit = 0;
		bar.SetValueCurrent(100 + (Level * 10));
		EnemyDead = false;
		EnemyOnGround = false;
		TimesHitByEnemy = 0;
		Debug.Log("Reset game");
	}
	
	void SaveVars()
	{

		// Stored as culture-formatted text; GetVars reads it back with DateTime.TryParse.
		PlayerPrefs.SetString("PlayerLastLogin",System.DateTime.Now.ToString());
		PlayerPrefs.SetInt("Level",Level);
		PlayerPrefs.SetInt("PowerLevel",PowerLevel);
		PlayerPrefs.SetInt("FireRate",FireRate);
		PlayerPrefs.SetInt("AccuracyLevel",AccuracyLevel);
		PlayerPrefs.SetInt("Credits",Credits);
		PlayerPrefs.SetInt("Score",Score);
		PlayerPrefs.Save();
	}
	
	void GetVars()
	{
		try
		{
		
			Debug.Log("Loaded Level: " + PlayerPrefs.GetInt("Level"));
			// GetInt returns 0 for a missing key, so with no save each level stat starts at 1
			// rather than 0.
			if(PlayerPrefs.GetInt("Level") == 0)
			{
				Level = 1;
			}else
			{
				Level = PlayerPrefs.GetInt("Level"	);
			}
			if(PlayerPrefs.GetInt("PowerLevel") == 0)
			{
				PowerLevel = 1;
			}else
			{
				PowerLevel = PlayerPrefs.GetInt("PowerLevel"	);
			}
			if(PlayerPrefs.GetInt("FireRate") == 0)
			{
				FireRate = 1;
			}else
			{
				FireRate = PlayerPrefs.GetInt("FireRate");
			}
			if(PlayerPrefs.GetInt("AccuracyLevel") == 0)
			{
				AccuracyLevel = 1;
			}else
			{
				AccuracyLevel = PlayerPrefs.GetInt("AccuracyLevel");
			}
			DateTime result;
			
			// If the key is missing or won't parse, PlayerLastLogin keeps its previous value.
			if(DateTime.TryParse(PlayerPrefs.GetString("PlayerLastLogin") ,out result))
			{
				PlayerLastLogin = result;
			}
			Credits = PlayerPrefs.GetInt("Credits");
			Score = PlayerPrefs.GetInt("Score");
			UpgradeCost.text = "Upgrade cost: " + GetUpgradeCost() + " cred";
		}catch(Exception ex)
		{
			Debug.Log("Error in getvars() : " + ex.InnerException);
		}
	}
	/// <summary>
	/// One price for every upgrade, rising 5 per level gained in any stat: at levels 1, 1, 1 it is
	/// 100 + 3 × 5 = 115, and after one upgrade it is 120.
	/// </summary>
	int GetUpgradeCost()
	{
		return 100 + ((PowerLevel + FireRate + AccuracyLevel) * 5);
	}

	
	/// <summary>
	/// Assigning runs SetState, so the new state's screens appear.
	/// </summary>
	public GameStates ActiveGameState {
		get { return GameState; }
		set
		{	
			GameState = value;
			SetState(value);
		}
	}

	void Start () 
	{ 
		// Keeps the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		bar = bar.GetComponent<EnergyBar>();
		Strengthbar = Strengthbar.GetComponent<EnergyBar>();
		Weaponbar = Weaponbar.GetComponent<EnergyBar>();
		YouWin.enabled = false;
		YouLose.enabled = false;
		EnemySound = new EnemySounds();
		YouSound = new YouSounds();


		// GameObject.Find only sees active objects, so the trucks are found and kept before being
		// hidden; DoBonusLevel shows them again.
		Truck = GameObject.Find("Truck");
		TruckDamaged = GameObject.Find("Truck_damaged");
		Truck.SetActive(false);
		TruckDamaged.SetActive(false);
		// Because TutorialShown is static, only the first Start in a run shows the tutorial.
		if(TutorialShown == false)
			SetState(GameStates.Tutorial);
		else
		{
			// After DoNextLevel's reload, this scene's bar gets the health of the level reached.
			ResetGame();
			StartCoroutine(StartGame(GameState,0));
		}
		SetPowerLevelGUI();
		SetGrenadeLevelGUI();
		SetAccuracyLevelGUI();
		LevelID.text = Level.ToString();
		if(GameState == GameStates.Tutorial)
		{
			LevelID.enabled = false;
			LevelText.enabled = false;
		}

		// Outside the editor, the bonus panel shows with a coin sound and HideBonusUI hides it
		// after 3 seconds.
		if(PlayBehavior.CheckInWhatTimeThePlayerComesToPlayAgain() && !Application.isEditor)
		{
			EnemySound.PlayCoinSound();
			BonusUI.SetActive(true);
			Invoke("HideBonusUI",3f);
		}
		EnemyIsWalking = false;
		EnemyIsAnimating = false;
		Invoke("DoTaunt",1f);
	}

	/// <summary>
	/// The enemy's KickBack is fetched on first use and cached.
	/// </summary>
	void DoTaunt()
	{
		if(YouSound == null)
			YouSound = new YouSounds();
		YouSound.DoTaunt();
		if(EnemyKickback == null)
		{
			EnemyKickback = Enemy.GetComponent<KickBack>();
		}
		EnemyKickback.DoTaunt();
	}

	void HideBonusUI () {
		BonusUI.SetActive(false);
	}

	/// <summary>
	/// Hides Power1 to Power8, then shows Power1 up to PowerLevel, so level 3 lights three markers.
	/// Names not found are skipped, so levels above 8 light at most eight.
	/// </summary>
	public void SetPowerLevelGUI()
	{
		GameObject TempGameObject;
		
		//show powerlevel GUI
		for(int i = 1; i <= 8; i++)
		{
			TempGameObject = GameObject.Find("Power" + i);
			
			
			if(TempGameObject != null)
			{
				TempGameObject.renderer.enabled = false;
			}
		}	
		for(int i = 1; i <= PowerLevel; i++)
		{
			TempGameObject = GameObject.Find("Power" + i);
			
			
			if(TempGameObject != null)
			{
				TempGameObject.renderer.enabled = true;
			}
		}
	}
	/// <summary>
	/// Same pattern for the FireRate markers, driven by FireRate.
	/// </summary>
	public void SetGrenadeLevelGUI()
	{
		GameObject TempGameObject;
		
		//show fire rate GUI
		for(int i = 1; i <= 8; i++)
		{
			TempGameObject = GameObject.Find("FireRate" + i);
			
			
			if(TempGameObject != null)
			{
				TempGameObject.renderer.enabled = false;
			}
		}	
		for(int i = 1; i <= FireRate; i++)
		{
			TempGameObject = GameObject.Find("FireRate" + i);
			
			
			if(TempGameObject != null)
			{
				TempGameObject.renderer.enabled = true;
			}
		}
	}

	public void SetAccuracyLevelGUI()
	{
		GameObject TempGameObject;
		
		//show accuracy GUI
		for(int i = 1; i <= 8; i++)
		{
			TempGameObject = GameObject.Find("Accuracy" + i);
			
			
			if(TempGameObject != null)
			{
				TempGameObject.renderer.enabled = false;
			}
		}	
		for(int i = 1; i <= AccuracyLevel; i++)
		{
			TempGameObject = GameObject.Find("Accuracy" + i);
			
			
			if(TempGameObject != null)
			{
				TempGameObject.renderer.enabled = true;
			}
		}

	}



	
	/// <summary>
	/// CloseScreens hides everything first, and each case re-enables only what its state needs.
	/// Shop and Menu set Time.timeScale to 0; Playing and Bonus set it back to 1.
	/// </summary>
	public void SetState(GameStates state)
	{
		CloseScreens();
		GameState = state;
		Debug.Log(state.ToString());
		switch(state) {
		case GameStates.Intro:
			GameObject.Find("Loading1").GetComponent<SpriteRenderer>().enabled = true;
			ResetGame();
			break;
		case GameStates.Loading:
			ResetGame ();
			break;
		case GameStates.Outro:
			ResetGame ();
			break;
		case GameStates.Pause:
			break;
		case GameStates.Playing:
			Time.timeScale = 1;
			TimerText.enabled = true;
			LevelID.enabled = true;
			LevelText.enabled = true;
			GameObject.Find("Cover").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("Shoot").GetComponent<SpriteRenderer>().enabled = true;
			// A missing HealthBar throws here; the empty catch lets the state change finish.
			try
			{
				GameObject.Find("HealthBar").GetComponent<EnergyBarRenderer>().enabled = true;
			}catch(Exception)
			{
				
			}
			break;
		case GameStates.Tutorial:
			// StartGame moves the game to Playing after 3.5 seconds.
			GameObject.Find("Tutorial").GetComponent<SpriteRenderer>().enabled = true;
			TutorialShown = true;
			StartCoroutine(StartGame (GameStates.Playing,3.5f));
			break;
		case GameStates.LevelFinished:
			ResetGame ();
			YouWin.enabled = false;
			YouLose.enabled = false;
			NGUITools.SetActive(LevelEndedButtonPanel,true);
			break;
		case GameStates.Shop:
			Debug.Log("Shop");
			// With timeScale 0, Time.time stops, so the countdown in Update holds while the shop
			// is open.
			Time.timeScale = 0;
			ShopUI.SetActive(true);
			SetPowerLevelGUI();
			SetGrenadeLevelGUI();
			SetAccuracyLevelGUI();
			break;
		case GameStates.Bonus:
			Debug.Log("Bonus");
			Time.timeScale = 1;
			TimerText.enabled = true;
			LevelID.enabled = true;
			LevelText.enabled = true;
			// Bonus rounds hide the enemy and show the trucks instead.
			DoBonusLevel();
			Enemy.SetActive(false);
			GameObject.Find("Cover").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("Shoot").GetComponent<SpriteRenderer>().enabled = true;
			try
			{
				GameObject.Find("HealthBar").GetComponent<EnergyBarRenderer>().enabled = true;
			}catch(Exception)
			{
				
			}
			break;
		case GameStates.Menu:
			Debug.Log("Menu");
			GameMenu.SetActive(true);
			Time.timeScale = 0;
			break;
		}
	}

	void DoBonusLevel()
	{
		Truck.SetActive(true);
		TruckDamaged.SetActive(true);
		LevelText.text = "Bonus!";
	}

	IEnumerator StartGame(GameStates gamestate,float delay)
	{
		GetVars();
		// GetVars runs first so Level is loaded before the level text and helmet use it; a delay of
		// 0 sets the state at once.
		if(delay > 0)
			yield return new WaitForSeconds(delay);
		ActiveGameState = gamestate;
		LevelID.text = Level.ToString();
		initialTime = Time.time;
		TimerText.enabled = true;
		LevelID.enabled = true;
		LevelText.enabled = true;
		// The Helmet is shown from level 5 onward.
		if(Level >= 5)
		{
			Helmet.SetActive(true);
		}else
		{
			Helmet.SetActive(false);
		}
	}

	/// <summary>
	/// The four lookups share one try block, so one missing name skips the lookups after it.
	/// </summary>
	void CloseScreens()
	{
		TimerText.enabled = false;
		LevelID.enabled = false;
		LevelText.enabled = false;
		YouWin.enabled = false;
		YouLose.enabled = false;
		LevelEndedButtonPanel.SetActive(false);
		ShopUI.SetActive(false);
		GameMenu.SetActive(false);
		try
		{
			GameObject.Find("HealthBar").GetComponent<EnergyBarRenderer>().enabled = false;
			GameObject.Find("Tutorial").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("Cover").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("Shoot").GetComponent<SpriteRenderer>().enabled = false;
		}catch(Exception)
		{
			Debug.Log("Error in CloseScreens in Gameinfo.cs");
		}
	}
	public void CloseGame()
	{
		SaveVars();
		Application.Quit();

	}
	/// <summary>
	/// Returns without StartGame, so initialTime is kept and the timer continues where it stopped.
	/// </summary>
	public void ResumeGame()
	{
		ActiveGameState = GameStates.Playing;
	}


	void Update () 
	{ 

		// Refreshed every frame, so any change to the static Credits shows without a call.
		CreditsText.text = Credits.ToString();
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SaveVars();
			ActiveGameState = GameStates.Menu;
		}
		if (Input.GetKeyDown(KeyCode.Keypad1))
		{
			bar.SetValueCurrent(bar.valueCurrent - 5);
		}
		// A two-finger touch skips the tutorial at once; the StartGame queued by the Tutorial
		// state still runs after its 3.5 seconds.
		if(Input.touchCount > 1 && GameState == GameStates.Tutorial)
		{
			SetState(GameStates.Playing);
		}
		if (Input.GetKeyUp(KeyCode.Space))
		{
			//save the game
			SaveVars();
		}
		// Setting EnemyDead stops this block from repeating on later frames; play slows to 0.3
		// speed, and EndFight is scheduled only in Playing or Bonus.
		if(bar.valueCurrent <= 0 && !EnemyDead)
		{
			EnemyIsAnimating = true;
			YouWin.enabled = true;
			EnemyDead = true;
			Time.timeScale = 0.3f;
			if((GameState == GameStates.Playing) || (GameState == GameStates.Bonus))
			{
				Invoke("EndFight",2f);
			}
			if(YouSound == null)
				YouSound = new YouSounds();
			YouSound.PlayApplause();
		}
		// In Playing the countdown stops once EnemyDead is set; in Bonus it keeps running. With
		// LevelTime 90 and 30 seconds elapsed, the label shows 60.
		if(((GameState == GameStates.Playing) && (!EnemyDead)) || (GameState == GameStates.Bonus))
		{
					guitime = Time.time - initialTime;
					LevelTimeLeft = LevelTime - guitime; 
					if (LevelTimeLeft > 0)
					{
						TimerText.text = Mathf.RoundToInt(LevelTimeLeft).ToString();
					}else{
						EnemyDead = true;
						Debug.Log("You lose");
						ShowLoser();
						
					}
					// More than five hits loses, so the sixth hit ends the fight.
					if(TimesHitByEnemy > 5)
					{
						EnemyDead = true;
						Debug.Log("You lose");
						ShowLoser();
					}	
				
		}
	}

	public void ShowLoser()
	{
		YouLose.enabled = true;
		if((GameState == GameStates.Playing) || (GameState == GameStates.Bonus))
		{
			Time.timeScale = 0.3f;
			Invoke("EndFight",3f);
		}

	}

	/// <summary>
	/// CancelInvoke drops other pending EndFight calls, such as a win and a loss scheduled close
	/// together, and the state check makes a late call do nothing.
	/// </summary>
	void EndFight()
	{
		CancelInvoke("EndFight");
		if((GameState == GameStates.Playing) || (GameState == GameStates.Bonus))
		{
			Time.timeScale = 1f;
			Debug.Log("End fight()");
			SetState(GameStates.LevelFinished);
		}

	}

	public void OpenShop()
	{
		AfterShopResume = false;
		SetState(GameStates.Shop);
	}

	public void OpenShopWithResume()
	{
		AfterShopResume = true;
		SetState(GameStates.Shop);
	}

	/// <summary>
	/// Without the resume flag it resets the fight, increments the static Level, reloads the scene
	/// and saves, then starts Bonus or Playing by the new Level.
	/// </summary>
	public void DoNextLevel()
	{	
		if(!AfterShopResume)
		{
			ResetGame ();
			Level++;
			Debug.Log("Level: " + Level.ToString());
			Application.LoadLevel("test");
			LevelID.text = Level.ToString();
			// Saving after the increment stores the new Level, so a restart continues from it.
			SaveVars();
			//level 2 bonus
			//level 5 bonus
			//level 10 bonus
			//level 17 bonus
			if((Level == 2) || (Level == 5) || (Level == 10) || (Level == 17))
			{
				SetState (GameStates.Bonus);
				StartCoroutine(StartGame (GameStates.Bonus,0));
			}
			else
			{
				SetState(GameStates.Playing);
				StartCoroutine(StartGame (GameStates.Playing,0));
			}
		}else{
			AfterShopResume = false;
			ResumeGame();
		}
	}
	/// <summary>
	/// Credits end where they began: 40 with a cost of 115 goes to 155, then back to 40.
	/// </summary>
	public void PowerlevelUpgradeFree()
	{
		//do powerlevelupgrade but give free credits
		Credits = Credits + GetUpgradeCost();
		PowerlevelUpgrade();
	}
	public void AccuracylevelUpgradeFree()
	{
		//do accuracy upgrade but give free credits
		Credits = Credits + GetUpgradeCost();
		AccuracylevelUpgrade();
	}
	public void FireRateUpgradeFree()
	{
		//do fire rate upgrade but give free credits
		Credits = Credits + GetUpgradeCost();
		GrenadelevelUpgrade();
	}
	/// <summary>
	/// The price is taken before PowerLevel rises, so it is charged at the old level. From levels
	/// 1, 1, 1, the player pays 115 and the label then shows 120.
	/// </summary>
	public void PowerlevelUpgrade()
	{
		if(Credits >= GetUpgradeCost())
		{
			//do transaction
			Credits = Credits - GetUpgradeCost();
			PowerLevel++;
			UpgradeCost.text = "Upgrade cost: " + GetUpgradeCost() + " cred";
			Debug.Log("Power level now: " + PowerLevel);
			SetPowerLevelGUI();
			SaveVars();
			YouSound.PlayUpgrade();
		}else{
			YouSound.PlayError();

		}
	}
	/// <summary>
	/// Raises FireRate; the charge and label work as in PowerlevelUpgrade.
	/// </summary>
	public void GrenadelevelUpgrade()
	{
		if(Credits >= GetUpgradeCost())
		{
			//do transaction
			Credits = Credits - GetUpgradeCost();
			FireRate++;
			UpgradeCost.text = "Upgrade cost: " + GetUpgradeCost() + " cred";
			SetGrenadeLevelGUI();
			Debug.Log("Fire rate now: " + FireRate);
			SaveVars();
			YouSound.PlayUpgrade();
		}else{
			YouSound.PlayError();
		}
	}
	public void AccuracylevelUpgrade()
	{
		if(Credits >= GetUpgradeCost())
		{
			//do transaction
			Credits = Credits - GetUpgradeCost();
			AccuracyLevel++;
			UpgradeCost.text = "Upgrade cost: " + GetUpgradeCost() + " cred";
			Debug.Log("Accuracy now: " + AccuracyLevel);
			SetAccuracyLevelGUI();
			SaveVars();
			YouSound.PlayUpgrade();
		}else{
			YouSound.PlayError();
		}
	}
	/// <summary>
	/// No upper bound; the new total shows through Update's label refresh.
	/// </summary>
	public void CreditsAdd(int amount)
	{
		//hit something, add some cash.
		Credits = Credits + amount;
		Debug.Log("Credits: " + Credits);
	}
	public void CalculateScore()
	{
	}
}
