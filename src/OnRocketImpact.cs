/*
 * Handles rocket hits: each collision with a rocket-tagged object spawns an explosion prefab at
 * the rocket, destroys it, adds 5 credits, shakes, and lowers the bar one unit. After
 * HitsToDestroy hits it stops driving through DriveTruck and destroys this object; Start must run
 * first.
 */
using UnityEngine;

public class OnRocketImpact : MonoBehaviour
{
    public EnergyBar bar; 
    private PerlinShake shaker;
    private DriveTruck driver;
    private int Hits = 0; 
    public int HitsToDestroy = 10;

    private int energyBarUnit;
    void Start()
    {
        shaker = GetComponent<PerlinShake>();
        driver = GetComponent<DriveTruck>();
        try
        {
            // Integer division, e.g. 100 / 10 = 10 per hit, while 105 / 10 = 10 would leave 5
            // after the last hit; a missing bar or zero HitsToDestroy throws, is caught, and
            // leaves the unit at 0.
            energyBarUnit = bar.valueCurrent / HitsToDestroy;
        }
        catch(System.Exception)
        {
            // no energy bar attached
        }
       
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Projectile_Rocket")
        {
            Instantiate(Resources.Load("Prefabs/Detonator-Sounds", typeof(GameObject)),col.gameObject.transform.position, new Quaternion());
            Destroy(col.gameObject);
            GameInfo.Credits += 5;
            shaker.PlayShake();
            Hits++;
            if (bar != null)
                bar.valueCurrent -= energyBarUnit;
            if (Hits >= HitsToDestroy)
            {
                driver.StopDriving();
                Destroy(gameObject);
            }
        }
    }
}
