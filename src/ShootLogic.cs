/*
 * Fires the player's gun under a cooldown. Shoot, called on the Space key here or by other
 * scripts, picks a projectile from the game state and gun type. It pushes the projectile with a
 * force scaled by power and scattered by accuracy, then plays the recoil animation. In the Playing
 * state it also starts a coroutine. If the enemy is free, the coroutine disables the enemy's
 * behaviour tree, plays a random fight move and returns to idle 0.9 seconds later through
 * EndAnimation.
 */
using UnityEngine;
using System.Collections;
using BehaviorDesigner.Runtime;

public class ShootLogic : MonoBehaviour {

	public enum GunType {
		Laucher,
		LaserGun,
		RocketLauncher
	}

	public enum ShootOffset {
		forward,
		right
	}

	private YouSounds sounds;
	private EnemySounds enemysounds;
	public Transform startpos;
	private Vector3 final;
	/// <summary>
	/// Seconds left before Shoot accepts another call; set in Shoot, counted down in Update, so it
	/// can end slightly below zero.
	/// </summary>
	private float cooldown;
	public float ShootInterval = 0.3f;
	public Rigidbody Projectile1;
	private Rigidbody bullet;
	public BoxCollider2D ShootButton;
	public Transform Enemy;
	private Animator anim;
	private ShootAnim sanim;
	private Quaternion _rotation;
	private Projectile projectile;
	private KickBack kick;
	private BehaviorTree Btree;
	public GunType Guntype;
	public ShootOffset Offset;
	private GameObject currentGo;
	private EffectSettings effectSettings;

	// Use this for initialization
	void Start () {
		sanim = this.GetComponent<ShootAnim> ();
		anim = Enemy.GetComponent<Animator> ();
		this.sounds = new YouSounds();
		enemysounds = new EnemySounds();
		projectile = this.GetComponent<Projectile> ();
		kick = Enemy.GetComponent<KickBack> ();
		Btree = Enemy.GetComponent<BehaviorTree> ();
	}
	
	// Update is called once per frame
	void Update () {

		// The cooldown runs down with time, whether or not firing is attempted.
		if (this.cooldown > 0.0f)
			cooldown -= Time.deltaTime;

		if (Input.GetKeyDown (KeyCode.Space)) {
			this.Shoot();
			// This call runs even when Shoot was rejected by the cooldown.
			kick.KickOrThrowProjectileBack();
		}
	}

	public void Shoot() {

		// Any positive cooldown rejects the call with no effect.
		if (this.cooldown > 0.0f) {
			return;
		}
		if (this.cooldown <= 0.0f) {
			this.cooldown = this.GetShootInterval();
			if (sounds == null) this.sounds = new YouSounds();

			float bulletSpeed = 0f;
			if (GameInfo.GameState == GameInfo.GameStates.Playing) {

				// PowerLevel 2 gives 2000 + 2000 = 4000 as the force multiplier.
				bulletSpeed = 2000 + (1000 * GameInfo.PowerLevel);

				if (Guntype == GunType.Laucher){
				
					sounds.PlayShootSound(GunType.Laucher);
					bullet = (Rigidbody)Instantiate(Resources.Load("Prefabs/projectiles/"+projectile.GetRandomProjectile().Name, typeof(Rigidbody)), startpos.position, new Quaternion());
					if(bullet != null){
						// Random spin so each thrown object tumbles differently.
						bullet.gameObject.transform.Rotate(new Vector3(Random.Range(100.0f, 1000.0f), 70f, Random.Range(100.0f, 1000.0f)));
					}

					bullet.rigidbody.AddForce(this.GetProjectileVector() * bulletSpeed);	
				}
				else if(Guntype == GunType.LaserGun){

				
					this.sounds.PlayShootSound(GunType.LaserGun);
					Vector3 movementDirection = this.GetProjectileVector();
					// The ball is pushed with a fixed 8000, ignoring PowerLevel.
					bullet = (Rigidbody)Instantiate(Resources.Load("Prefabs/projectiles/LaserBall", typeof(Rigidbody)), startpos.position,new Quaternion());
					bullet.rigidbody.AddForce(movementDirection*8000);	

					// A second ball placed at direction * 1000 in world space serves as the beam's
					// target; the beam is parented to it and moves there at speed 50.
					GameObject Target = (GameObject)Instantiate(Resources.Load("Prefabs/projectiles/LaserBall", typeof(GameObject)), movementDirection*1000,new Quaternion());
					currentGo = (GameObject)Instantiate(Resources.Load ("Prefabs/projectiles/FireBeamMobile", typeof(GameObject)), startpos.position,new Quaternion ()); 
					effectSettings = currentGo.GetComponent<EffectSettings> ();
					effectSettings.MoveSpeed = 50f;
					effectSettings.Target = Target;
					currentGo.transform.parent = Target.transform; 
					
				}
				// Only the Playing state makes the enemy react.
				StartCoroutine(this.PlayDefenseAnimation());
			}
			else if (GameInfo.GameState == GameInfo.GameStates.Bonus) {

				bulletSpeed = 1800f;

				// Bonus shots use a fixed rocket, faced along -z and pushed along -right at 1800
				// with no accuracy spread.
				this.bullet = (Rigidbody) Instantiate(Resources.Load("Prefabs/projectiles/Rocket4", typeof(Rigidbody)), this.startpos.position, this.transform.rotation);

				bullet.transform.forward = new Vector3(0f,0f,-1.0f);

				bullet.rigidbody.AddForce((-this.transform.right * bulletSpeed));	
			}

			if (sanim == null) sanim = this.GetComponent<ShootAnim> ();
			
			sanim.PlayAnim ();
		}

	
	}

	float GetShootInterval(){
		// FireRate 3 gives 1.0 - 0.3 = 0.7 seconds; FireRate 8 gives 0.2, raised to 0.3.
		float interval = 1.0f - (GameInfo.FireRate*0.1f);
		if (interval < 0.3) interval = 0.3f;
		return interval;
	}

	Vector3 GetProjectileVector(){
		
		Vector3 forward = new Vector3 ();

		switch(Offset){
		case ShootOffset.forward: 
			forward = this.transform.forward;
			break;

		case ShootOffset.right:
			forward = -this.transform.right;
			break;
		}

		float max = 0.1f;
		// Spread shrinks by max/8 per AccuracyLevel: level 4 gives 0.1 - 0.05 = 0.05; level 9 goes
		// negative and is clamped to 0.
		float accuraccyModified = max - (GameInfo.AccuracyLevel * (max/8f));

		if (accuraccyModified < 0) accuraccyModified = 0f;

		// Only x and y are jittered and the vector is not renormalised, so spread also changes the
		// force's size slightly.
		forward.x += Random.Range (-accuraccyModified, accuraccyModified);
		forward.y += Random.Range (-accuraccyModified, accuraccyModified);
		return forward;
	}

	public IEnumerator PlayDefenseAnimation() {
		
		// If the enemy is grounded, animating, walking or dead, the coroutine ends with no effect.
		if (!GameInfo.EnemyOnGround && !GameInfo.EnemyIsAnimating && !GameInfo.EnemyIsWalking && !GameInfo.EnemyDead) {
			Btree.enabled = false;
			yield return new WaitForSeconds(Random.Range(0.1f, 0.3f));
			Enemy.transform.forward = new Vector3(0f,0f,-1.0f);
			GameInfo.EnemyIsAnimating = true;

			// Range(0, 10) returns 0 to 9; 0 falls to default, so Punch comes up twice as often.
			int randomAnim = UnityEngine.Random.Range(0, 10);
			enemysounds.PlayFightMoveSound();
			switch(randomAnim){
			case 1:
				anim.CrossFade("Punch",0.2f);
				break;
			case 2:
				anim.CrossFade("NormalKick",0.2f);
				break;
			case 3:
				anim.CrossFade("RoundHouse",0.2f);
				break;
			case 4:
				anim.CrossFade("Greet",0.2f);
				break;
			case 5:
				anim.CrossFade("Block",0.2f);
				break;
			case 6:
				anim.CrossFade("FrontKick",0.2f);
				break;
			case 7:
				anim.CrossFade("Loser",0.2f);
				break;
			case 8:
				anim.CrossFade("FlipKick",0.2f);
				break;
			case 9:
				anim.CrossFade("Fight540RoundHouse",0.2f);
				break;
			default:
				anim.CrossFade("Punch",0.2f);
				break;
			}

			// EndAnimation clears EnemyIsAnimating, which lets a later shot trigger another move.
			this.Invoke("EndAnimation",0.9f);
		}
	}

	private void EndAnimation(){
		anim.CrossFade("IdleFight", 0f);
		GameInfo.EnemyIsAnimating = false;
	}

	private void OnGUI() {
	}
}
