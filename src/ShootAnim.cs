/*
 * Recoil bump via iTween: moves the object 0.1 along Axis, then back 0.1 starting 0.2 seconds
 * later.
 */
using UnityEngine;

public class ShootAnim : MonoBehaviour {

	public string Axis = "y";

	void Start () {
	
	}

	public void PlayAnim(){
		iTween.MoveBy (this.gameObject, iTween.Hash (this.Axis, 0.1, "easeType", "easeOutSine", "loopType", "none", "delay", 0, "time", 0.18));
		iTween.MoveBy (this.gameObject, iTween.Hash (Axis, -0.1, "easeType", "easeInSine", "loopType", "none", "delay", 0.2, "time", 0.2));
	}
}
