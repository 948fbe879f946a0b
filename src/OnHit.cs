/*
 * Reacts to physical hits on an enemy character. A moving rigidbody striking it while the enemy is
 * not on the ground stops its behavior tree and plays a hit animation. The striking object's tag
 * then decides the damage to the energy bar, the credits and coins, and whether a power-up may
 * drop. PlayOuch follows: the enemy either resumes walking or idle fighting with a throttled pain
 * sound and a shake, or, once the bar is at zero or below, goes ragdoll and plays a death sound.
 * Shared static GameInfo flags decide whether hits count and whether the enemy gets back up.
 */
using UnityEngine;
using System.Collections;

public class OnHit : MonoBehaviour {
	private float interval = 0.5f;
	public EnergyBar bar;
	private RagdollHelper helper;
	private Animator anim;
	private AudioClip aiii;
	private AudioClip ooh;
	
	/// <summary>
	/// Index ranges matter: 0–14 are the pain sayings used by PlayOuch, 15–16 squishes, 17–18 heavy
	/// hits and 19–20 punches, so reordering LoadEffects changes which sound each projectile plays.
	/// </summary>
	private ArrayList AudioClips;
	private ArrayList AudioDieings;
	
	private BehaviorDesigner.Runtime.BehaviorTree Btree;
	
	private PerlinShake shaker;
	
	void Start () {
		if (bar != null) {
			bar = bar.GetComponent<EnergyBar>();
		}
		helper = GetComponent<RagdollHelper>();
		shaker = GetComponent<PerlinShake>();
		coin = GetComponent<Coin>();
		upgrade = GetComponent<Upgrade>();
		LoadEffects();
		LoadDieings();
		anim = GetComponent<Animator>();
		Btree = GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();
		
		soundintervalTimer=Time.time;
		// Five seconds after Start, the ragdoll and on-ground flags are cleared so the enemy
		// begins standing whatever GameInfo held before.
		Invoke("CheckForOnGround", 5);
	}
	
	void CheckForOnGround() {
		helper.ragdolled = false;
		GameInfo.EnemyOnGround = false;
	}
	
	private void GiveRandomlyAPowerUp() {
		// Only the value 1 out of 0–99 passes, so a drop happens on 1 hit in 100, and each of the
		// three upgrades on about 1 in 300.
		int rand = Random.Range(0,100);
		if (rand == 1) {
			int rand2 = Random.Range(0,3);
			
			switch (rand2) {
			case 0:
				upgrade.ShootUpgrade(Upgrade.Upgrades.UpgradeAccuracy);
				break;
			case 1:
				upgrade.ShootUpgrade(Upgrade.Upgrades.UpgradePower);
				break;
			case 2:
				upgrade.ShootUpgrade(Upgrade.Upgrades.UpgradeFireRate);
				break;
			default:
				break;
			}
		}
	}
	
	void OnCollisionEnter (Collision col) {
		//only triggers if object we get hit with is more or less in motion
		if (col.gameObject.rigidbody != null && col.gameObject.rigidbody.IsSleeping() == false )
			if (col.gameObject.rigidbody.velocity.magnitude > 0.4 && GameInfo.EnemyOnGround == false) {
				// The tree is stopped so it cannot override the hit animation; PlayOuch turns it
				// back on only when GameInfo.EnemyIsWalking is set.
				Btree.enabled = false;
				anim.CrossFade("Hit",0.0f);
				//deduce ammunition type and do stuff, weapon tag for now.
				switch (col.gameObject.tag) {
				case "Projectile_Fruit":
					// Random.Range with ints excludes the upper bound, so this picks index 15 or 16.
					audio.PlayOneShot(AudioClips[Random.Range(15,17)] as AudioClip);
					bar.valueCurrent = bar.valueCurrent - 5;
					GameInfo.Credits += 1;
					coin.ShootCoin(1);
					GiveRandomlyAPowerUp();
					break;
					
				case "Projectile_Metal":
					audio.PlayOneShot(AudioClips[Random.Range(17,19)] as AudioClip);
					GiveRandomlyAPowerUp();
					bar.valueCurrent = bar.valueCurrent - 15;	
					GameInfo.Credits += 5;
					coin.ShootCoin(5);
					break;
					
				case "Projectile_Wood":
					audio.PlayOneShot(AudioClips[Random.Range(19,21)] as AudioClip);
					GiveRandomlyAPowerUp();
					bar.valueCurrent = bar.valueCurrent - 10;
					GameInfo.Credits += 3;
					coin.ShootCoin(3);
					break;
					
				// Plain projectiles deal damage and add credit but shoot no coin and give no
				// power-up chance.
				case "Projectile":
					audio.PlayOneShot(AudioClips[Random.Range(19,21)] as AudioClip);
					
					bar.valueCurrent = bar.valueCurrent - 5;
					GameInfo.Credits += 1;
					break;
					
				case "Projectile_Laser":
					audio.PlayOneShot(AudioClips[Random.Range(19,21)] as AudioClip);
					GiveRandomlyAPowerUp();
					bar.valueCurrent = bar.valueCurrent - 20;
					GameInfo.Credits += 10;
					coin.ShootCoin(10);
					// The laser object is removed on impact; the other projectiles stay in the
					// scene.
					Destroy(col.gameObject);
					break;
					
				// Terrain and any other tag change nothing here but still reach PlayOuch.
				case "Terrain":
					break;
					
				}		
				PlayOuch();
				
		}
			
	}
	
	private void PlayOuch() {
		if (bar.valueCurrent > 0 ) {
			
			// Throttles pain sayings: after one plays at t=2.0, the next can play no earlier than
			// t=2.5.
			if (soundintervalTimer+interval <= Time.time){
				soundintervalTimer = Time.time;
				audio.PlayOneShot(AudioClips[Random.Range(0, 15)] as AudioClip);
			}
			
			if (GameInfo.EnemyOnGround == true) {
				Invoke("GetUpAgain", 3);
			}
			
			shaker.PlayShake();
			
			//get up again if walking
			if (GameInfo.EnemyIsWalking == true) {
			Btree.enabled = true;
			anim.CrossFade("Walk", 0.2f);
			} else {
			anim.CrossFade("IdleFight", 0.2f);
			Btree.enabled = false;
			}
		} else {
			// Death is reached at zero or below, e.g. a bar of 10 hit by metal drops to -5 and
			// plays a random death sound.
			helper.ragdolled = true;
			audio.PlayOneShot(AudioDieings[Random.Range(0, AudioDieings.Count)] as AudioClip);
		}
			
	}
	
	private void GetUpAgain () {
		// A dead enemy is left ragdolled.
		if (GameInfo.EnemyDead == false) {
			helper.ragdolled = false;
			GameInfo.EnemyOnGround = false;
		}
	}
	
	void LoadEffects() {
		AudioClips = new ArrayList();
		AudioClips.Add(Resources.Load ("sounds/aiii") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/ooh") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/haii") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/arsch") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/nien") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/mommy") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/ooh_mien_poor_little_popo") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/nien_nien_nien") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/ouch_das_hurts") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/scheisse") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/schwein_hund") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/scheisse") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/why_are_you_so_angry") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/hahaha") as AudioClip);
		AudioClips.Add(Resources.Load ("sounds/Sayings/i_give_up") as AudioClip);
		AudioClips.Add (Resources.Load("sounds/Squish") as AudioClip);
		AudioClips.Add (Resources.Load("sounds/Squish2") as AudioClip);
		AudioClips.Add (Resources.Load("sounds/Bighit") as AudioClip);
		AudioClips.Add (Resources.Load("sounds/FryingPan") as AudioClip);
		AudioClips.Add (Resources.Load("sounds/Punch") as AudioClip);
		AudioClips.Add (Resources.Load("sounds/Punch2") as AudioClip);
	}
	
	void LoadDieings () {
		AudioDieings = new ArrayList();
		AudioDieings.Add(Resources.Load("sounds/death_noise_burp") as AudioClip);
		AudioDieings.Add(Resources.Load("sounds/death_noise_fart") as AudioClip);
		AudioDieings.Add (Resources.Load("sounds/death_noise_3") as AudioClip);
		AudioDieings.Add(Resources.Load("sounds/death_noise_4") as AudioClip);
	}
	
	/// <summary>
	/// Set to the time of Start, so the first pain saying can play only half a second after Start.
	/// </summary>
	private float soundintervalTimer;
	private Coin coin;
	private Upgrade upgrade;
}
