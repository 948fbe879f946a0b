/*
 * Moves this truck and DamagedTruck together from startMarker to endMarker, but only in the Bonus
 * state while driving is switched on.
 */
using UnityEngine;

public class DriveTruck : MonoBehaviour {
	public Transform DamagedTruck;
	public Transform startMarker;
	public Transform endMarker;
	public float speed = 1;

	private float startTime;
	private float journeyLength;
	public Transform target;
	public float smooth = 5f;
	private bool isTruckDriving = true;

	// Use this for initialization
	void Start () {
		startTime = Time.time;
		journeyLength = Vector3.Distance(this.startMarker.position, this.endMarker.position);
	}
	
	// Update is called once per frame
	void Update () {
		if (GameInfo.GameState == GameInfo.GameStates.Bonus && isTruckDriving) {
			// Distance grows with the time since Start, at a speed that rises by 0.2 per level.
			// With speed 1, level 5 and 3 s elapsed, that is 6 units, or a fraction of 0.5 on a
			// 12-unit journey.
			float distCovered = (Time.time - startTime) * (speed + (0.2f*GameInfo.Level));
			float fracJourney = distCovered / this.journeyLength;
			transform.position = Vector3.Lerp (this.startMarker.position, this.endMarker.position, fracJourney);
			DamagedTruck.position = Vector3.Lerp (this.startMarker.position, this.endMarker.position, fracJourney);
		}
	}

	public void StartDriving() {
		this.isTruckDriving = true;
	}

	public void StopDriving() {
		this.isTruckDriving = false;
	}
}
