// Test helper: a clean game on the engine stand-in, played through the start program's scenes and
// commands, with the log captured.
using System;
using System.IO;
using System.Reflection;
using Start;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	private static bool registered;
	private readonly StringWriter log = new StringWriter();
	private readonly string folder = Directory.CreateTempSubdirectory().FullName;

	protected Play()
	{
		PlayerPrefs.FilePath = Path.Combine(folder, "prefs.txt");
		Console.SetOut(log);
		if (!registered)
			Scenes.Register();
		registered = true;
		Restart();
	}

	// A new run of the program: the statics as the program starts, the saved progress read anew.
	protected static void Restart()
	{
		foreach (FieldInfo field in typeof(GameInfo).GetFields(BindingFlags.Static | BindingFlags.Public))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		GameInfo.Level = GameInfo.PowerLevel = GameInfo.FireRate = GameInfo.AccuracyLevel = 1;
		GameInfo.LevelTime = 90;
		EvdaVel.ToastBuilder.DefaultGUIStyle = null;
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		Engine.Reset();
		Engine.LoadLevel("Intro");
	}

	protected string Log
	{
		get { return log.ToString(); }
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static int Health
	{
		get { return Find<EnergyBar>("HealthBar").valueCurrent; }
	}

	// From the intro into a fight that has begun.
	protected void Fight()
	{
		Run("tap 400 240", "wait 4");
		Assert.Equal(GameInfo.GameStates.Playing, GameInfo.GameState);
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Directory.Delete(folder, true);
		Assert.DoesNotContain("Exception", Log);
	}
}
