/*
 * Drives the enemy's attacks. From 8 seconds in, it repeatedly turns off the behavior tree, plays
 * a throw or kick, and launches a Banana at the main camera. Each attack, like DoTaunt, chains
 * into a dance and then into walking or idling.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class KickBack : MonoBehaviour {

	public Transform Enemy;
	Animator anim;
	EnemySounds sounds;
	BehaviorTree Btree;

	void Start()
	{
		anim = Enemy.GetComponent<Animator>();
		sounds = new EnemySounds();
		Btree = GetComponent<BehaviorTree>();
		InvokeRepeating("KickOrThrowProjectileBack",8f,GetRepeatKickValue());
	}

	/// <summary>
	/// Shrinks 0.1 s per level, down to 1.8 s: level 5 gives 2.5 s, and level 12 or more gives 1.8
	/// s. Start reads it once per scene.
	/// </summary>
	float GetRepeatKickValue()
	{
		float repeatvalue = 3f - (.1f *GameInfo.Level);
		if(repeatvalue < 1.8f) repeatvalue = 1.8f;
		return repeatvalue;
	}
	
	void Update () 
	{
	
	}
	
	public void DoTaunt() {
		Btree.enabled = false;
		StartDance();
	}

	public void KickOrThrowProjectileBack()
	{
			// Attacks only while the enemy is up, not animating, not dead and GameState is
			// Playing.
			if(!GameInfo.EnemyOnGround)
			{	
				if(!GameInfo.EnemyIsAnimating)
				{
					if(!GameInfo.EnemyDead)
					{
						if(GameInfo.GameState == GameInfo.GameStates.Playing)
						{
							Btree.enabled = false;
							Enemy.transform.forward = new Vector3(0, 0, -1);
							sounds.PlayFightMoveSound();
							Vector3 StartPosition = Enemy.position;
							float extraYForce = 0f;
							//pick move
							bool pickedKick = Helper.randomBoolean();
							// A coin flip picks the move: the throw spawns 4.5 up, while the kick
							// spawns 0.2 up with 0.1 extra upward aim.
							if(pickedKick == false)
							{
								StartPosition.z = StartPosition.z - 2;
								StartPosition.y = StartPosition.y + 4.5f;
								extraYForce = 0;
								//throw banana
								anim.CrossFade ("Throw", 0f);
								
								
							}else if(pickedKick == true)
							{
								StartPosition.z = StartPosition.z - 2;
								StartPosition.y = StartPosition.y + .2f;
								extraYForce = .1f;
								anim.CrossFade ("SoccerTackle", 0f);
								
							}
							Rigidbody newProjectile;
							newProjectile = (Rigidbody)Instantiate(Resources.Load("Prefabs/projectiles/Banana",typeof(Rigidbody)), StartPosition, new Quaternion());
							if(newProjectile != null)
							{
								newProjectile.gameObject.transform.Rotate(new Vector3(Random.Range(100f,1000f), 70, Random.Range(100f,1000f)));
								Vector3 direction = Camera.main.transform.position - Enemy.position;
								direction.Normalize();
								direction.y = direction.y + extraYForce;
								newProjectile.rigidbody.AddForce( ( direction) * 1500, ForceMode.Force);
								Invoke("StartDance",0.2f);
							}
							
						}
						
					}
				}
			}
	}

	void StartDance()
	{
		if(!GameInfo.EnemyIsWalking)
		{
			sounds.PlayRandomSaying();
			anim.CrossFade("Dance" + Random.Range(0,6),0.2f);
			Invoke("StartBehaviorTreeAgain",1.5f);
		}
	}

	/// <summary>
	/// The behavior tree resumes only if the enemy is walking; otherwise it idles with the tree
	/// off.
	/// </summary>
	void StartBehaviorTreeAgain()
	{
		if(GameInfo.EnemyIsWalking)
		{
			Btree.enabled = true;
			anim.CrossFade("Walk",0.2f);
		}else
		{
			anim.CrossFade("IdleFight",0.2f);
			Btree.enabled = false;
		}
	}


}
