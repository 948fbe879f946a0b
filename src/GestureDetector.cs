using UnityEngine;

/// <summary>
/// Follows the touches and, when the last finger lifts, sends OnGesture with the gesture they made
/// to the scripts on this object.
/// </summary>
public class GestureDetector : MonoBehaviour {
	// A stroke shorter than this, in pixels, is a tap.
	public float MinSwipeLength = 20f;
	private int maxFingers;
	private Vector2 start;
	private Vector2 last;
	private float startSpread = -1f;
	private float lastSpread;

	void Update () {
		if (Input.touchCount == 0)
			return;
		if (maxFingers == 0)
			start = Input.GetTouch(0).position;
		if (Input.touchCount > maxFingers)
			maxFingers = Input.touchCount;
		last = Input.GetTouch(0).position;
		if (Input.touchCount == 2)
		{
			lastSpread = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			if (startSpread < 0)
				startSpread = lastSpread;
		}
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
				return;
		}
		SendMessage("OnGesture", MakeGesture());
		maxFingers = 0;
		startSpread = -1f;
	}

	Gesture MakeGesture()
	{
		Gesture gesture = new Gesture();
		gesture.start = start;
		gesture.direction = last - start;
		float moved = gesture.direction.magnitude;
		if (maxFingers == 2 && startSpread >= 0 && Mathf.Abs(lastSpread - startSpread) > moved)
			gesture.type = GestureType.Pinch;
		else if (moved < MinSwipeLength)
			gesture.type = GestureType.Tap;
		else if (maxFingers == 1)
			gesture.type = GestureType.Swipe;
		else if (maxFingers == 2)
			gesture.type = GestureType.DoubleSwipe;
		else
			gesture.type = GestureType.TrippleSwipe;
		return gesture;
	}
}
