using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Program;

// The engine stand-in is one process-wide world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new process's state, with the example's scenes registered and the log
/// captured.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		Scenes();
		Console.SetOut(log);
	}

	protected static GamePlayScript Level(int levelConditions, GameObject player)
	{
		PlayerPrefs.SetInt("levelConditions", levelConditions);
		return Controller(player);
	}

	/// <summary>
	/// Reports a trigger contact of other with the object, as physics would, and runs a frame.
	/// </summary>
	protected static void Touch(GameObject self, GameObject other, string message = "OnTriggerEnter")
	{
		self.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent(new Collider()));
		Host.Frames(1);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}
}
