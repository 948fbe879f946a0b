/*
 * Toggles a shield in or out when a touch lands on this object's 2D collider, playing a metal
 * sound and a PerlinShake each time. The isCovering flag records which side the shield is on, so
 * CoverUp and UnCover alternate, and their equal and opposite x offsets return it to where it
 * started.
 */
using UnityEngine;

/// <summary>
/// The script that animates the shield of the player
/// </summary>
public class Cover : MonoBehaviour {
	public GameObject Shield;
	public Camera Camera2d;
	private bool isCovering;
	private bool isAnimating;
	private AudioClip ShieldSound;
	private PerlinShake shake;
	
	void Start () 
	{
		ShieldSound = Resources.Load ("sounds/metal") as AudioClip;
		shake = this.GetComponent<PerlinShake> ();
	}
	
	
	void Update () 
	{
		#region Playing comp
		if (Input.touchCount > 0) {
			
			
			for (int i = 0; i < Input.touchCount; i++) {
				Vector3 screenVector = Camera2d.ScreenToWorldPoint (Input.GetTouch (i).position);
				
				Vector2 pos = new Vector2 (screenVector.x, screenVector.y);
				
				// OverlapPoint returns the collider found at the touch point, so this matches only
				// a touch on this object's own collider. Setting isAnimating here blocks a second
				// touch in the same frame until EndAnimation clears the flag through Invoke.
				if (this.collider2D == Physics2D.OverlapPoint (pos) && !isAnimating) {
					#region Actual animation
					PlayShieldSound();
					shake.PlayShake();
					isAnimating = true;
					
					if (!isCovering) {
						CoverUp();
					} else {
						UnCover();
					}
					#endregion
					
				}

			}
		}
		#endregion
	}

	private void CoverUp()
	{
		iTween.MoveBy (this.Shield, iTween.Hash ("x", -2.209658f, "easeType", "easeInQuad", "loopType", "Once", "delay", 0, "time", 0.3));
		isCovering = true;
		Invoke ("EndAnimation", 0.3f);
	}

	private void UnCover()
	{
		iTween.MoveBy (this.Shield, iTween.Hash ("x", 2.209658f, "easeType", "easeOutQuad", "loopType", "Once", "delay", 0, "time", 0.3));
		isCovering = false;
		Invoke ("EndAnimation", 0.5f);
	}

	private void EndAnimation()
	{
		isAnimating = false;
	}

	public void PlayShieldSound()
	{
		audio.PlayOneShot (ShieldSound);
	}

}
