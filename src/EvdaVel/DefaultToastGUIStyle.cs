/*
 * On Start, makes the GUIStyle set in the inspector the default for ToastBuilder, and keeps this
 * object across scene loads unless destroyOnLoadLevel is set.
 */
using System;
using UnityEngine;

namespace EvdaVel
{
  internal class DefaultToastGUIStyle : MonoBehaviour
  {
    public bool destroyOnLoadLevel;
    public GUIStyle defaultToastGUIStyle;

    public void Start()
    {
      if (!this.destroyOnLoadLevel)
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
      ToastBuilder.DefaultGUIStyle = this.defaultToastGUIStyle;
    }
  }
}
