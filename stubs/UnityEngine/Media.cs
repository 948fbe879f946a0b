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
		public void CrossFade(string stateName, float transitionDuration)
		{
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
		Repeat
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
		// The rotation of the GUI drawing, in degrees.
		public static float rotation;

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			rotation += angle;
		}
	}

	public static class GUI
	{
		public struct Drawing
		{
			public Rect position;
			public Texture2D texture;
			public float rotation;
		}

		// What DrawTexture was given, in order; nothing is drawn.
		public static readonly List<Drawing> drawn = new List<Drawing>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add(new Drawing { position = position, texture = image, rotation = GUIUtility.rotation });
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
