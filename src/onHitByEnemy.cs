/*
 * Reacts to objects hitting the object this component sits on: each collision counts a hit in
 * GameInfo, runs the sibling PerlinShake, plays an impact clip chosen by the other object's tag,
 * schedules a grunt half a second later and destroys the other object. Clip lists are loaded once
 * in Start, and impact sounds are picked by fixed index ranges into AudioClips, so their load
 * order matters.
 */
using UnityEngine;
using System.Collections;

public class onHitByEnemy : MonoBehaviour
{

    private PerlinShake shaker;
	ArrayList AudioClips;
	ArrayList Hits;
	
	void Start ()
	{
		// OnCollisionEnter calls PlayShake without a check, so a PerlinShake component must be on
		// this object.
		shaker = GetComponent<PerlinShake>();
		LoadEffects();
		LoadHits();
	}
	
    void OnCollisionEnter(Collision col)
    {
		GameInfo.TimesHitByEnemy++;
		shaker.PlayShake();
		
		  // Random.Range(int,int) excludes the maximum: Fruit gets index 16 or 17 (the Squish
		  // clips), Metal 18 or 19, Wood and plain Projectile 20 or 21; any other tag plays no
		  // impact sound but still goes through the rest.
		  switch(col.gameObject.tag)
		  {
		   case "Projectile_Fruit":
			  audio.PlayOneShot(AudioClips[Random.Range(16,18)] as AudioClip);
              break;
           case "Projectile_Metal":
			  audio.PlayOneShot(AudioClips[Random.Range(18,20)] as AudioClip);
              break;
           case "Projectile_Wood":
			  audio.PlayOneShot(AudioClips[Random.Range(20,22)] as AudioClip);
              break;
		   case "Projectile":
			  audio.PlayOneShot(AudioClips[Random.Range(20,22)] as AudioClip);
              break;
		  }
		
		// Invoked by name, so renaming PlayGrunt breaks the delayed call without a compile error.
		Invoke("PlayGrunt",0.5f);
		
		
        // The colliding object is destroyed whatever its tag.
        Destroy(col.gameObject);
		
    }
	
	void PlayGrunt()
	{
		
			audio.PlayOneShot(Hits[Random.Range(0,Hits.Count)] as AudioClip);	
	}
	
	void LoadHits()
	{
	  Hits = new ArrayList();
	  Hits.Add(Resources.Load("sounds/You/argh") as AudioClip);
	  Hits.Add(Resources.Load("sounds/You/grr") as AudioClip);
	  Hits.Add(Resources.Load("sounds/You/Hmmrr") as AudioClip);
	  Hits.Add(Resources.Load("sounds/You/hrr") as AudioClip);
	  Hits.Add(Resources.Load("sounds/You/oehh") as AudioClip);
	  Hits.Add(Resources.Load("sounds/You/oehhr") as AudioClip);
	  Hits.Add(Resources.Load("sounds/You/ohh") as AudioClip);
	  Hits.Add(Resources.Load("sounds/You/ouch") as AudioClip);
	  Hits.Add(Resources.Load("sounds/You/ouch2") as AudioClip);
	  
	}
	
	void LoadEffects()
	{
	  AudioClips = new ArrayList();	
	  AudioClips.Add(Resources.Load("sounds/aiii") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/ooh") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/haii") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/arsch") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/nien") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/mommy") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/ooh_mien_poor_little_popo") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/nien_nien_nien") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/ouch_das_hurts") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/scheisse") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/my_grandmother_throws_better_than_you_2") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/schwein_hund") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/scheisse") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/why_are_you_so_angry") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/hahaha") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Sayings/i_give_up") as AudioClip);
	  // Entries from here on occupy indices 16 to 21 that OnCollisionEnter reads; inserting or
	  // removing a line above shifts them.
	  AudioClips.Add(Resources.Load("sounds/Squish") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Squish2") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Bighit") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/FryingPan") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Punch") as AudioClip);
	  AudioClips.Add(Resources.Load("sounds/Punch2") as AudioClip);
	}
	
}
