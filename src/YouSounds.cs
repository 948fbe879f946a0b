/*
 * Plays the player character's voice lines and weapon sounds through the AudioSource of the scene
 * object named You. The constructor finds that object and loads the clips from Resources into
 * lists or single fields; each Play method then picks a clip, at random where a list exists, and
 * starts it with PlayOneShot so it can overlap sounds already playing.
 */
using UnityEngine;
using System.Collections;

public class YouSounds
{
private AudioSource audio;
private ArrayList AudioSayings;
private ArrayList ShootSounds;
private ArrayList LaserSounds;

private AudioClip RocketSound;
private AudioClip Applause;
private AudioClip Error;
private AudioClip Upgrade;
private AudioClip SayYes;
private AudioClip SayNo;
private GameObject SoundBearer;

	public YouSounds()
	{
	   // Must be constructed while an object named You with an AudioSource exists; otherwise the
	   // lookup finds nothing and the GetComponent call on it fails.
	   if(SoundBearer == null)
	   SoundBearer = GameObject.Find("You");
		audio =  SoundBearer.GetComponent<AudioSource>();
	
		LoadSayings();
		LoadShootSounds();
	}
	
	public void PlayRandomSaying()
	{
		if(AudioSayings!= null)
		{
		// Random.Range with int bounds excludes the maximum, so with the nine sayings the index
		// runs from 0 to 8.
		audio.PlayOneShot(AudioSayings[Random.Range(0,AudioSayings.Count)] as AudioClip);
		}
	}
	
	public void PlayShootSound(ShootLogic.GunType guntype)
	{
		// A GunType not listed here plays nothing.
		switch(guntype)
		{
		 case ShootLogic.GunType.Laucher:
			 // The list holds a single clip, so the index is always 0.
			 audio.PlayOneShot(ShootSounds[Random.Range(0,ShootSounds.Count)] as AudioClip);
			 break;
		 case ShootLogic.GunType.RocketLauncher:
			 audio.PlayOneShot(RocketSound);
			 break;
		 case ShootLogic.GunType.LaserGun:
			 // Two laser clips, so each shot picks index 0 or 1.
			 audio.PlayOneShot(LaserSounds[Random.Range(0,LaserSounds.Count)] as AudioClip);
			 break;
		}
		
	}
	
	public void DoTaunt()
	{
		
		 audio.PlayOneShot(AudioSayings[Random.Range(0,AudioSayings.Count)] as AudioClip);
	}
	
	private void LoadShootSounds()
	{
		ShootSounds = new ArrayList();
		ShootSounds.Add(Resources.Load("sounds/Shot") as AudioClip);
		RocketSound = Resources.Load("sounds/rocket") as AudioClip;
		LaserSounds = new ArrayList();
		LaserSounds.Add(Resources.Load("sounds/laser1") as AudioClip);
		LaserSounds.Add(Resources.Load("sounds/laser2") as AudioClip);	
	}
	
	/// <summary>
	/// Besides the sayings, also loads the single clips used by PlayError, PlayUpgrade, PlaySayYes,
	/// PlaySayNo and PlayApplause.
	/// </summary>
	private void LoadSayings()
	{
		AudioSayings = new ArrayList();
		AudioSayings.Add(Resources.Load("sounds/You/Sayings/letskicksomeass") as AudioClip);
		AudioSayings.Add(Resources.Load("sounds/You/Sayings/letskicksomeass2") as AudioClip);
		AudioSayings.Add(Resources.Load("sounds/You/Sayings/naziscum") as AudioClip);
		AudioSayings.Add(Resources.Load("sounds/You/Sayings/oohyeah") as AudioClip);
		AudioSayings.Add(Resources.Load("sounds/You/Sayings/oohyeah2") as AudioClip);
		AudioSayings.Add(Resources.Load("sounds/You/Sayings/shutupanddiefuhrer2") as AudioClip);
		AudioSayings.Add(Resources.Load("sounds/You/Sayings/suckonaweiner") as AudioClip);
		AudioSayings.Add(Resources.Load("sounds/You/Sayings/yougermanbastard") as AudioClip);
		AudioSayings.Add(Resources.Load("sounds/You/Sayings/yourassismine") as AudioClip);
		
		Applause = Resources.Load("sounds/applause") as AudioClip;
		Error = Resources.Load("sounds/error") as AudioClip;
		Upgrade = Resources.Load("sounds/upgrade") as AudioClip;
		
		SayNo = Resources.Load("sounds/no") as AudioClip;
		SayYes = Resources.Load("sounds/yes") as AudioClip;
	}
	
	public void PlayError()
	{
		audio.PlayOneShot(Error);	
	}
	public void PlayUpgrade()
	{
		audio.PlayOneShot(Upgrade);	
	}
	public void PlaySayYes()
	{
		audio.PlayOneShot(SayYes);
	}
	public void PlaySayNo()
	{
		audio.PlayOneShot(SayNo);	
	}
	public void PlayApplause()
	{
		audio.PlayOneShot(Applause);
	}

}
