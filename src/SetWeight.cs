/*
 * Each frame moves an indicator along local x by Percentage, keeping y and z.
 */
using UnityEngine;

public class SetWeight : MonoBehaviour {
	public Transform weightIndicator;
	public float Percentage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ShowWeight (Percentage);
	}

	public void ShowWeight (float percentage){
		this.Percentage = percentage;
		if (weightIndicator != null) {
			// Zero leaves it unmoved; 50 gives x = -0.2 - 0.65 = -0.85.
			if (this.Percentage != 0){
				weightIndicator.localPosition = new Vector3((float) (-0.2+(this.Percentage*-0.013)), weightIndicator.localPosition.y, weightIndicator.localPosition.z);
			}
		}
	}
}
