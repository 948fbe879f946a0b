using UnityEngine;

/// <summary>
/// This is the script for the coin. it instatiates the shooting of the coins.
/// </summary>
public class Coin : MonoBehaviour 
{
	private Rigidbody coin; 
	private EnemySounds sounds;
	
	/// <summary>
	/// Initializes the coin sounds.
	/// </summary>
	void Start () 
	{
		// Builds its own EnemySounds, which looks up the "RigDoll 2" object at this point.
		sounds = new EnemySounds();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	/// <summary>
	/// Gets the start position of the coins.
	/// </summary>
	/// <returns>
	/// The position of the coins when they are shot at.
	/// </returns>
	private Vector3 GetStartPosition()
	{
		Vector3 startPos = transform.position;
		
		// Coins start two units above this object with up to 0.3 of scatter on x and z.
		startPos.y += 2;
		startPos.x += Random.Range(-0.3f, 0.3f);
		startPos.z += Random.Range(-0.3f, 0.3f);
		
		return startPos;
	}
	/// <summary>
	/// Gets the direction of the shooting of the coins and adds randomness to it.
	/// </summary>
	/// <returns>
	/// The direction of the coins.
	/// </returns>
	private Vector3 GetProjectileVector()
	{
		Vector3 direction    = this.transform.up;
		
		float inaccuracy = 1.3f; 
		
		direction.x += Random.Range(-inaccuracy, +inaccuracy);
		direction.y += Random.Range(-inaccuracy, +inaccuracy);
		
		return direction; 
	}

	public void ShootCoin(int amount)
	{
		for (int i = 0; i<amount; i++) {
			// Loads the prefab on every loop pass; if "Prefabs/coin" is missing the cast yields
			// null.
			this.coin = (Rigidbody)GameObject.Instantiate(Resources.Load("Prefabs/coin", typeof(Rigidbody)), GetStartPosition(), new Quaternion());
			
			if(this.coin != null)
			{
				this.coin.gameObject.transform.Rotate(new Vector3(Random.Range(100f, 1000f), 70, (Random.Range(100f, 1000f))));
			}
			// Ten times a direction whose x and y each vary by up to 1.3, e.g. up (0,1,0) can
			// become (1.3, 2.3, 0) before scaling.
			this.coin.rigidbody.AddForce(GetProjectileVector() * 10, ForceMode.Force);
		}	
		// One sound per call, not per coin, so a call with amount 0 still plays it.
		sounds.PlayCoinSound ();
	}
}
