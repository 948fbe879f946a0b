using UnityEngine;

/// <summary>
/// This script constantly is in action during game plays. the enemy's move is triggered every set seconds.
/// </summary>
public class EnemyMoving : MonoBehaviour {
	private Animator anim;
	private EnemySounds sounds;
	BehaviorDesigner.Runtime.BehaviorTree Btree;


	void Start () 
	{
		anim = GetComponent<Animator>();
		Btree = GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();
		// The tree stays off until the first walk begins.
		this.Btree.enabled = false;
		// Tries a move 3 s after start, then every 11 s; a try is skipped when any condition
		// fails.
		InvokeRepeating ("StartMoving", 3, 11);
	}

	/// <summary>
	/// Starts the movement.
	/// </summary>
	private void StartMoving()
	{
		if (!GameInfo.EnemyOnGround &&  !GameInfo.EnemyIsAnimating && !GameInfo.EnemyDead && GameInfo.GameState == GameInfo.GameStates.Playing) {
			GameInfo.EnemyIsWalking = true;
			GameInfo.EnemyIsAnimating = true;
			this.Btree.enabled = true;
			anim.CrossFade ("Walk", 0.2f);
			// Each walk lasts 2 s, well inside the 11 s interval.
			this.Invoke ("StopMoving", 2f);
		}
	}
	/// <summary>
	/// Stops the movement.
	/// </summary>
	private void StopMoving()
	{
		this.Btree.enabled = false;
		GameInfo.EnemyIsAnimating = false;
		GameInfo.EnemyIsWalking = false;
	}

	void Update () 
	{

	}
}
