using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class MovePoint : MonoBehaviour
{
    // Show the point in the editor.
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(transform.position, 0.25f);        
    }
}
