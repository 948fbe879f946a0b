using UnityEngine;

public class Intro : MonoBehaviour {
	public GameObject Loadert;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Any touch loads the game scene; it may call LoadLevel on every frame until the scene
		// changes.
		if(Input.touchCount > 0)
		{
			if(Loadert != null)
				Loadert.renderer.enabled = true;
			Application.LoadLevel("test");
		
		}
	
	}
}
