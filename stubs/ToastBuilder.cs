// Stand-in for the toast plug-in's builder: the style its toasts are drawn with by default.
using UnityEngine;

namespace EvdaVel
{
	public static class ToastBuilder
	{
		public static GUIStyle DefaultGUIStyle;
	}
}
