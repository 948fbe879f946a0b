/*
 * A plain class, not a MonoBehaviour, that loads the enemy's voice lines, fight sounds and coin
 * sounds from Resources into lists when it is built. Each Play method picks a random clip and
 * plays it with PlayOneShot through one AudioSource. The constructor takes that AudioSource from
 * the scene object named "RigDoll 2", so that object must exist before any instance is created.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// This script is for loading and playing the sounds of the enemy
/// </summary>
public class EnemySounds 
{
	private AudioSource audio;
	private ArrayList AudioSayings;
	private ArrayList FightMoveSounds;
	private ArrayList CoinSounds;
	private GameObject SoundBearer;

	public EnemySounds ()
	{
		if (SoundBearer == null) {
			SoundBearer = GameObject.Find ("RigDoll 2");
		}
		audio = SoundBearer.GetComponent<AudioSource> ();
		LoadSayings ();
		LoadFightMoveSounds ();
		LoadCoinSounds();
	}
	/// <summary>
	/// Plays one of the sayings of one of the moveset of the enemy.
	/// </summary>
	public void PlayRandomSaying()
	{
		if (AudioSayings != null) {
			// The integer overload of Random.Range excludes its upper bound, so with ten sayings
			// the index runs from 0 to 9.
			audio.PlayOneShot (AudioSayings [Random.Range (0, AudioSayings.Count)] as AudioClip);
		}
	}
	/// <summary>
	/// Plays a random sound related to the fight.
	/// </summary>
	public void PlayFightMoveSound()
	{
		if (FightMoveSounds != null) {
			audio.PlayOneShot (FightMoveSounds [Random.Range (0, FightMoveSounds.Count)] as AudioClip);
		}
	}

	private void LoadCoinSounds()
	{
		this.CoinSounds = new ArrayList ();
		// Resources.Load returns null for a path it cannot find, and the "as" cast keeps that null
		// in the list instead of leaving the entry out.
		this.CoinSounds.Add (Resources.Load ("sounds/coins") as AudioClip);
		this.CoinSounds.Add (Resources.Load ("sounds/coins2") as AudioClip);
	}

	private void LoadSayings()
	{
		AudioSayings = new ArrayList ();
		AudioSayings.Add (Resources.Load ("sounds/Sayings/du_bist_ien_kartoffel_salat_1") as AudioClip);
		AudioSayings.Add (Resources.Load ("sounds/Sayings/fight") as AudioClip);
		AudioSayings.Add (Resources.Load ("sounds/Sayings/go_home_loser") as AudioClip);
		AudioSayings.Add (Resources.Load ("sounds/Sayings/ich_bin_der_fuhrer_3") as AudioClip);
		AudioSayings.Add (Resources.Load ("sounds/Sayings/ich_bin_der_kun_fu_meister") as AudioClip);
		AudioSayings.Add (Resources.Load ("sounds/Sayings/ich_bin_die_grosste_1") as AudioClip);
		AudioSayings.Add (Resources.Load ("sounds/Sayings/invade_personal_space") as AudioClip);
		AudioSayings.Add (Resources.Load ("sounds/Sayings/is_this_the_best_you_got") as AudioClip);
		AudioSayings.Add (Resources.Load ("sounds/Sayings/victory_is_mein") as AudioClip);
		AudioSayings.Add (Resources.Load ("sounds/Sayings/you_cannot_defeat_me") as AudioClip);
	}

	public void PlayCoinSound()
	{
		// This uses a direct cast and no null check. CoinSounds is set by the constructor through
		// LoadCoinSounds.
		this.audio.PlayOneShot ((AudioClip)this.CoinSounds [Random.Range (0, CoinSounds.Count)]);
	}

	private void LoadFightMoveSounds()
	{
		FightMoveSounds = new ArrayList ();
		FightMoveSounds.Add (Resources.Load ("sounds/haii") as AudioClip);
		FightMoveSounds.Add (Resources.Load ("sounds/ooh") as AudioClip);
		FightMoveSounds.Add (Resources.Load ("sounds/pssh") as AudioClip);
	}
}
