using UnityEngine;
/// <summary>
/// Checks if the object (most of times the player) is outside of the allowed area. 
/// If it's out it will be put back on the edge of that area
/// </summary>
public class CheckBounds : MonoBehaviour 
{
	// Distance from the center in world coordinates
	private float minX = -14.0f; // How far the object may go on the left side (in the value of world units)
	/// <summary>
	/// The four limits are private and fixed here, so a different screen size needs a code change.
	/// </summary>
	private float maxX =  14.0f; // How far the object may go on the right side (in the value of world units)
	private float minY = -1.222f; // How far the object may go on the bottom side (in the value of world units)
	private float maxY =  2.4f; // How far the object may go on the top side (in the value of world units)
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame, so the object can stray past an edge for at most one frame before it
		// is snapped back.
		outofbounds ();		
	}
	/// <summary>
	/// Outofbounds left side  minX, right side maxX, bottom minY, :top maxY.
	/// </summary>

	private void outofbounds()
	{
		// left side
		if(transform.position.x < minX)
		{
			Debug.Log ("<" + minX);
			// Vector3 built from two values gets z = 0, so clamping also drops any depth the
			// object had.
			transform.position = new Vector3(minX, transform.position.y);
		}
		// right side
		if(transform.position.x > maxX)
		{
			Debug.Log (">" + maxX);
			transform.position = new Vector3(maxX, transform.position.y);
		}
		// below screen
		if(transform.position.y < minY)
		{
			// Each axis is checked on its own, so a corner overshoot clamps both x and y in the
			// same frame.
			Debug.Log ("<" + minY + "  " + this.transform.position.y);
			transform.position = new Vector3(transform.position.x, minY);
		}
		// Above screen
		if(transform.position.y > maxY)
		{
			Debug.Log (">" + maxY);
			transform.position = new Vector3(transform.position.x, maxY);
		}
	}
}
