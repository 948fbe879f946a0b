/*
 * Bobs the object one unit along the Axis key, ping-ponging linearly every 0.3 seconds.
 */
using UnityEngine;

public class MoveTween : MonoBehaviour {
    public string Axis = "y";
	// Use this for initialization
	void Start () {
        iTween.MoveBy(gameObject, iTween.Hash(Axis, 1, "easeType", "linear" , "loopType", "pingPong",
                                "delay", 0, "time", 0.3));
	}
}
