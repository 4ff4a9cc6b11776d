using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in holds one engine per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does: its scenes, its input words, its frames.
/// </summary>
static class Play
{
	public static void Level()
	{
		Game.Start();
		Engine.Load("Level-01");
	}

	/// <summary>
	/// Steps the example's arguments and returns what was printed meanwhile.
	/// </summary>
	public static string Run(params string[] args)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var arg in args) {
			Game.Step(arg);
		}
		return output.ToString();
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	public static Transform Head
	{
		get { return Find<SnakeHeadMover>().transform; }
	}

	public static string Tail
	{
		get { return Game.Describe().Split("tail=")[1].Split(" cam=")[0]; }
	}

	public static bool AppleAhead(string name)
	{
		return GameObject.Find(name).GetComponent<Animator>().GetBool("AppleAhead");
	}
}
