// Stand-in for the Unity engine (UnityEngine): sound, animation and drawing. There is no speaker
// and no screen: sounds and animation states are printed, and the drawing types keep their values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("[sound] " + (clip == null ? "none" : clip.name));
		}
	}

	public class Animator : Behaviour
	{
		public string state;

		public void CrossFade(string stateName, float transitionDuration)
		{
			state = stateName;
			Console.WriteLine("[anim] " + name + ": " + stateName);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUIStyle
	{
	}

	public enum TextureWrapMode
	{
		Repeat,
		Clamp
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;
		public TextureWrapMode wrapMode;
		private Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[y * width + x] = color;
		}

		public Color GetPixel(int x, int y)
		{
			return pixels[y * width + x];
		}

		public void Apply()
		{
		}
	}

	public static class GUIUtility
	{
		// The rotation of the GUI drawing, in degrees, and the point it turns about.
		public static float rotation;
		public static Vector2 pivot;

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			rotation += angle;
			pivot = pivotPoint;
		}
	}

	public static class GUI
	{
		public struct Drawing
		{
			public Rect position;
			public Texture2D texture;
			public float rotation;
			public Vector2 pivot;
		}

		// What DrawTexture was given, in order; nothing is drawn.
		public static readonly List<Drawing> drawn = new List<Drawing>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add(new Drawing { position = position, texture = image, rotation = GUIUtility.rotation, pivot = GUIUtility.pivot });
		}

		public static void BeginGroup(Rect position)
		{
		}

		public static void EndGroup()
		{
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}
