using UnityEngine;

public class Shoot : MonoBehaviour {

	public GameObject RocketLauncher;
	public GameObject LaserGun;
	public Camera Camera2d;
	private ShootLogic slogicRocketLauncher;
	private ShootLogic slogicLaserGun;

	// Use this for initialization
	void Start () {
	
		slogicRocketLauncher = RocketLauncher.GetComponent("ShootLogic") as ShootLogic;
		slogicLaserGun = LaserGun.GetComponent("ShootLogic") as ShootLogic;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				// Every touch is tested, so one frame with several touches on the button can call
				// ShootLogic.Shoot more than once.
				Vector3 touchWorldPoint = Camera2d.ScreenToWorldPoint (Input.GetTouch (i).position);
				Vector2 touchPoint2d = new Vector2 (touchWorldPoint.x, touchWorldPoint.y);
				
				// Fires only when the topmost collider at the touch point is this object's own.
				if (this.collider2D == Physics2D.OverlapPoint (touchPoint2d)) {

					// The rocket launcher wins when both guns are active.
					if (RocketLauncher.activeInHierarchy) {
						slogicRocketLauncher.Shoot ();
					}else if (LaserGun.activeInHierarchy) {
						slogicLaserGun.Shoot ();
					}
				}
			}
		}
	}
}
