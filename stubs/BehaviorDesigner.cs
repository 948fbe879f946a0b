// Stand-in for the Behavior Designer plug-in: the behaviour tree component, which the scripts
// only switch on and off (the tree asset is not here).
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	public class BehaviorTree : MonoBehaviour
	{
	}
}

namespace BehaviorDesigner.Runtime.Tasks
{
	public abstract class Task
	{
	}
}
