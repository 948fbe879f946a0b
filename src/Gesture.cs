using UnityEngine;

/// <summary>
/// A finished touch gesture, as the GestureDetector sends it with OnGesture.
/// </summary>
public class Gesture
{
	public GestureType type;
	// Where the first finger went down, in screen pixels.
	public Vector2 start;
	// How far and which way the first finger went.
	public Vector2 direction;
}
