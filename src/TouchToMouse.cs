using UnityEngine;

// TouchToMouse
//  Provides mobile touch controls
//  It works by providing a virtual mouse at the finger's location
public class TouchToMouse : MonoBehaviour {

    private EnemySounds sounds;

    // GameObjects in scene
    private GameInfo gameinfo;

    void Start()
    {
        sounds = new EnemySounds();
        // GameInfo must sit on this same GameObject, or the upgrade taps fail with a null
        // reference.
        gameinfo = GetComponent<GameInfo>();
    }

	void Update() {

        // Iterate the touches
        foreach (Touch touch in Input.touches) {

            // Get a ray from the camera
            Ray touchRay = Camera.main.ScreenPointToRay(touch.position);

            // Don't handle if no hit
            RaycastHit hit;
            // Only objects with a collider can be tapped; taps that hit nothing are ignored.
            if (!Physics.Raycast(touchRay, out hit)) {
                continue;
            }


            // Acting only on Began means a held or dragged finger collects an object once, not
            // every frame.
            switch (touch.phase) {
                case TouchPhase.Began:
                    // Coin
                    if (hit.transform.gameObject.tag == "Coin")
                    {
                        Destroy(hit.transform.gameObject);
                        // Credits is static, so it is updated on the class rather than through
                        // gameinfo.
                        GameInfo.Credits += 1;
                        sounds.PlayCoinSound();
                    }

                    // Upgrade Power
                    else if (hit.transform.gameObject.tag == "UpgradePower")
                    {
                        Destroy(hit.transform.gameObject);
                        gameinfo.PowerlevelUpgradeFree();
                    }

                    // Upgrade Fire Rate
                    else if (hit.transform.gameObject.tag == "UpgradeFireRate")
                    {
                        Destroy(hit.transform.gameObject);
                        gameinfo.FireRateUpgradeFree();
                    }

                    // Upgrade Accuracy
                    else if (hit.transform.gameObject.tag == "UpgradeAccuracy")
                    {
                        Destroy(hit.transform.gameObject);
                        gameinfo.AccuracylevelUpgradeFree();
                    }
                        break;
            }
        }

	}

}
