/*
 * Spawns upgrade pickups: each Space press launches one of each Upgrades kind from a Resources
 * prefab, randomly spun and pushed along a jittered up vector, with a coin sound.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour 
{
	private Rigidbody upgrade;
	private EnemySounds sounds;
	
	void Start () 
	{
		sounds = new EnemySounds();	
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Space))
			{
				 ShootUpgrade(Upgrades.UpgradeAccuracy);
				 ShootUpgrade(Upgrades.UpgradePower);
				 ShootUpgrade(Upgrades.UpgradeFireRate);
			}
	}
	
	public void ShootUpgrade(Upgrades upgradetype)
	{
		// The path is built from the enum name, so Prefabs/upgrades must hold a Rigidbody prefab
		// named exactly UpgradePower and so on.
		upgrade = (Rigidbody) Instantiate(Resources.Load("Prefabs/upgrades/" + upgradetype.ToString(),typeof(Rigidbody)), GetStartPosition(), new Quaternion());
		
		if(upgrade != null)
		{
			upgrade.gameObject.transform.Rotate(new Vector3(Random.Range(100f,1000f)	, 70, Random.Range(100f, 1000f)));
			
		}
		upgrade.rigidbody.AddForce(GetProjectileVector() * 20, ForceMode.Force);
				
		sounds.PlayCoinSound();
				
	}
	
	
    private Vector3 GetStartPosition()
    {
        Vector3 temp = transform.position;
        temp.y += 2;
        
        temp.x += Random.Range(-0.3f, 0.3f);
        temp.z += Random.Range(-0.3f, 0.3f);
        return temp;
    }

    private Vector3 GetProjectileVector()
    {
        // With up (0,1,0), draws of 0.5 for x and -0.3 for y give (0.5,0.7,0), which ShootUpgrade
        // then scales by 20.
        Vector3 temp = transform.up;
        float variance = 1.3f;
        
        temp.x += Random.Range(-variance, variance);
        temp.y += Random.Range(-variance, variance);
        
        return temp;
    }
	
	
	public enum Upgrades{
	  UpgradePower,
	  UpgradeFireRate,
	  UpgradeAccuracy,
	}
	
	
}
