// Stand-in for the settings script of the beam effect pack: how fast the beam moves and what it
// aims at.
using UnityEngine;

public class EffectSettings : MonoBehaviour
{
	public float MoveSpeed;
	public GameObject Target;
}
