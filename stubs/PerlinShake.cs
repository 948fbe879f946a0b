// Stand-in for the PerlinShake camera-shake script: shakes its object for a short time and puts
// it back where it was.
using UnityEngine;

public class PerlinShake : MonoBehaviour
{
	public float duration = 0.5f;
	public float magnitude = 0.1f;
	private float left;
	private Vector3 origin;

	public void PlayShake()
	{
		if (left <= 0f)
			origin = transform.position;
		left = duration;
	}

	void Update()
	{
		if (left <= 0f)
			return;
		left -= Time.deltaTime;
		transform.position = left > 0f ? origin + new Vector3(Random.Range(-magnitude, magnitude), Random.Range(-magnitude, magnitude), 0f) : origin;
	}
}
