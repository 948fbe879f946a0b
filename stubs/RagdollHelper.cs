// Stand-in for the ragdoll helper script: the switch between animated and ragdoll body.
using UnityEngine;

public class RagdollHelper : MonoBehaviour
{
	public bool ragdolled;
}
