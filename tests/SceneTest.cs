using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine afresh with its own saved-progress file and no page address.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.GetTempFileName());
		Environment.SetEnvironmentVariable("ABSOLUTE_URL", null);
	}

	// Builds the start's scene and runs its first frame.
	protected static void Start()
	{
		Scene.Build();
	}

	// A later start of the game on the same saved progress.
	protected static void Restart()
	{
		Host.Reset();
		Scene.Build();
	}

	// Runs commands as the start does and returns what they printed.
	protected static string Run(params string[] lines)
	{
		return Output(() => Array.ForEach(lines, Commands.Run));
	}

	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static T Find<T>(string name) where T : Component
	{
		return Object(name).GetComponent<T>();
	}

	protected static GameObject Object(string name)
	{
		return Host.Objects.Find(o => o.name == name);
	}
}
