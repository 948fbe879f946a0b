// The start program: plays the engine's part. It starts in the intro scene and plays the commands
// typed on standard input, one a line; the game's log lines are printed as they come.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Start
{
	public static class Commands
	{
		private const string Help = "commands: tap NAME|X Y, hold NAME|X Y SECONDS, swipe FINGERS DX DY, key NAME, send OBJECT METHOD [INT], wait SECONDS, status, quit";

		public static void Main()
		{
			Scenes.Register();
			Engine.LoadLevel("Intro");
			Console.WriteLine(Help);
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
				Run(line);
		}

		/// <summary>
		/// Invariant culture, so 0.5 parses the same in any locale; bad text throws
		/// FormatException, which Run reports.
		/// </summary>
		private static float Number(string text)
		{
			return float.Parse(text, CultureInfo.InvariantCulture);
		}

		// Where an object is on the screen: a button through the 2D camera, anything else through
		// the main camera.
		private static Vector2 ScreenPoint(string[] words, int at, out int next)
		{
			// next points past the words used: one for a name, two for X Y.
			next = at + 1;
			GameObject target = GameObject.Find(words[at]);
			float x;
			// A name wins: a word is read as X only when no active object has that name and a Y
			// word follows, so "tap 400 240" gives (400, 240) with next 3.
			if (target == null && words.Length > at + 1 && float.TryParse(words[at], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
			{
				next = at + 2;
				return new Vector2(x, Number(words[at + 1]));
			}
			if (target == null)
				throw new ArgumentException("no active object named " + words[at]);
			Camera camera = target.GetComponent<BoxCollider2D>() != null ? Object.FindObjectsOfType<Camera>().First(c => c.orthographic) : Camera.main;
			return camera.WorldToScreenPoint(target.transform.position);
		}

		private static void Frames(float seconds)
		{
			// Frames are seconds over FrameTime, rounded: "wait 1" steps 30 frames, cut short once
			// quit is requested.
			for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.QuitRequested; i++)
				Engine.Step();
		}

		private static Touch[] Fingers(Vector2[] at, TouchPhase phase)
		{
			// Touches keep the order of the points, so touch 0, the finger GestureDetector
			// follows, is the first point.
			return at.Select(p => new Touch(p, phase)).ToArray();
		}

		public static void Run(string line)
		{
			// Empty entries are dropped, so repeated spaces are harmless and a blank line does
			// nothing.
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			// A missing object or key, a bad number or a missing word gives ArgumentException,
			// FormatException or IndexOutOfRangeException; the message is printed after "?" and
			// reading goes on, while any other exception leaves Main.
			try
			{
				switch (words[0])
				{
					case "tap":
					case "hold":
						int next;
						Vector2 point = ScreenPoint(words, 1, out next);
						// tap is a Began frame then an Ended one; hold adds round(SECONDS /
						// FrameTime) minus one Stationary frames, so "hold Shoot 1" steps 1 + 29 +
						// 1 = 31 frames.
						Engine.Step(Fingers(new[] { point }, TouchPhase.Began));
						for (int i = 1; words[0] == "hold" && i < Math.Round(Number(words[next]) / Engine.FrameTime); i++)
							Engine.Step(Fingers(new[] { point }, TouchPhase.Stationary));
						Engine.Step(Fingers(new[] { point }, TouchPhase.Ended));
						break;
					case "swipe":
						// Fingers start 60 px apart on row 240 from x 300 and move together, so
						// their spread never changes: "swipe 2 100 0" ends at (400, 240) and (460,
						// 240) and GestureDetector reads a DoubleSwipe, not a Pinch.
						Vector2[] fingers = Enumerable.Range(0, int.Parse(words[1])).Select(i => new Vector2(300f + 60f * i, 240f)).ToArray();
						// A tenth of the move per Moved frame over ten frames, so finger 0 ends DX
						// DY from its start.
						Vector2 step = new Vector2(Number(words[2]), Number(words[3])) * 0.1f;
						Engine.Step(Fingers(fingers, TouchPhase.Began));
						for (int i = 0; i < 10; i++)
						{
							fingers = fingers.Select(f => f + step).ToArray();
							Engine.Step(Fingers(fingers, TouchPhase.Moved));
						}
						Engine.Step(Fingers(fingers, TouchPhase.Ended));
						break;
					case "key":
						KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
						// Key down in one frame and up in the next; Enum.Parse ignores case and
						// throws ArgumentException for an unknown name.
						Engine.Step(null, key);
						Engine.Step(null, null, key);
						break;
					case "send":
						GameObject target = GameObject.Find(words[1]);
						if (target == null)
							throw new ArgumentException("no active object named " + words[1]);
						target.SendMessage(words[2], words.Length > 3 ? (object)int.Parse(words[3]) : null);
						Engine.Step();
						break;
					case "wait":
						Frames(Number(words[1]));
						break;
					case "status":
						Status();
						break;
					case "quit":
						// Only sets QuitRequested; Main's loop then stops before reading another
						// line.
						Application.Quit();
						break;
					default:
						Console.WriteLine(Help);
						break;
				}
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("? " + e.Message);
			}
			catch (FormatException e)
			{
				Console.WriteLine("? " + e.Message);
			}
			catch (IndexOutOfRangeException e)
			{
				Console.WriteLine("? " + e.Message);
			}
		}

		public static void Status()
		{
			GameObject bar = GameObject.Find("HealthBar");
			Console.WriteLine("state " + GameInfo.GameState + ", level " + GameInfo.Level + ", credits " + GameInfo.Credits
				+ ", power " + GameInfo.PowerLevel + ", fire rate " + GameInfo.FireRate + ", accuracy " + GameInfo.AccuracyLevel
				+ ", enemy health " + (bar == null ? "-" : bar.GetComponent<EnergyBar>().valueCurrent.ToString())
				+ ", time left " + Mathf.RoundToInt(GameInfo.LevelTimeLeft) + ", hits taken " + GameInfo.TimesHitByEnemy);
			Console.WriteLine("texts: " + string.Join(", ", Object.FindObjectsOfType<GUIText>().Where(t => t.enabled).Select(t => t.name + " \"" + t.text + "\"")));
			Console.WriteLine("sprites: " + string.Join(", ", Object.FindObjectsOfType<SpriteRenderer>().Where(s => s.enabled).Select(s => s.name)));
			Console.WriteLine("panels: " + string.Join(", ", new[] { "LevelEndedButtonPanel", "ShopUI", "GameMenu", "BonusUI" }.Where(p => GameObject.Find(p) != null)));
			Console.WriteLine("gun: " + (GameObject.Find("LaserGun") != null ? "LaserGun" : GameObject.Find("Launcher") != null ? "Launcher" : "-"));
		}
	}
}
