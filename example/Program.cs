// The start: plays the Unity engine's part for the game's scripts. It builds the three scenes and
// plays level 1 as a player would, printing what the game answers at each step.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// An object with a name, a parent, a position and components, as a scene would hold it.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, Vector3 position = default(Vector3), params Component[] components)
	{
		var g = new GameObject(name);
		// A null or destroyed parent tests false, so the object stays at the root.
		if (parent)
			g.transform.parent = parent.transform;
		// Set after parenting and in world space: the position setter turns it into the offset
		// under the parent.
		g.transform.position = position;
		// These are added after the Transform, which is components[0]; their Awake and Start wait
		// for the next frame.
		foreach (var c in components)
			g.AddComponent(c);
		return g;
	}

	public static GameObject Hidden(string name, GameObject parent = null)
	{
		var g = Make(name, parent);
		// Find and the frame loop both skip inactive objects, so only a held field can show this
		// one.
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// A vehicle with its physics, camera settings and guidance arrow.
	/// </summary>
	public static GameObject Vehicle(string name, Vector3 position)
	{
		var g = Make(name, null, position, new Rigidbody(), new RCCCarControllerV2(), new RCCCarCameraConfig { distance = 8, height = 3 });
		Make("ARROW__", g, position + Vector3.up * 3, new ArrowLookAt());
		return g;
	}

	/// <summary>
	/// "0_GAME_CONTROLLER" with its countdown, the level parts and panels, and the camera.
	/// </summary>
	public static GamePlayScript Controller(GameObject player)
	{
		// GamePlayScript.Awake walks every PART_LEVELS entry and activates only the one whose
		// number equals "levelConditions".
		var S = new GamePlayScript { MAIN_PLAYER = player, PART_LEVELS = new GameObject[9] };
		for (int i = 0; i < 9; i++)
			S.PART_LEVELS[i] = Make("PartLevel" + (i + 1));
		S.LEVEL_COMPLETE = Hidden("levelComplete");
		S.GAME_OVER = Hidden("gameOver");
		S.FADE = Hidden("fade");
		S.CONTROLS = Make("controls");
		S.controls_4 = Hidden("controls_4");
		S.SHIP_STEER = Hidden("shipSteer");
		S.LAND_STEER = Make("landSteer");
		S.JEEP_SHORT = Hidden("jeepShort");
		S.ISLAND_SHORT = Hidden("islandShort");
		var timer = Make("timer", null, Vector3.zero, new tk2dTextMesh()).GetComponent<tk2dTextMesh>();
		Make("0_GAME_CONTROLLER", null, Vector3.zero, S, new timeManager(120) { timer = timer });
		Make("RCCMainCamera", null, Vector3.zero, new RCCCarCamera());
		return S;
	}

	public static void Scenes()
	{
		// The builder is only stored here; Host runs it after destroying every object of the old
		// scene.
		Host.Scene(0, () =>
		{
			var ship = Make("ship", null, new Vector3(0, 0, 40));
			Make("menu", null, Vector3.zero, new MainMenuEfftecs { ship = ship });
			Make("play", null, new Vector3(-2, -8, 0));
			Make("rateUs", null, new Vector3(2, -8, 0));
			Make("Dialog", null, new Vector3(0, -6, 0));
		});
		Host.Scene(1, () =>
		{
			Make("levels", null, Vector3.zero, new LevelsScript());
			for (int i = 1; i <= 4; i++)
			{
				Make("lve" + i, null, new Vector3(i * 3, -10, 0));
				Make("l" + i, null, new Vector3(i * 3, 0, 0));
			}
			for (int i = 1; i <= 9; i++)
				Make("u" + i, null, new Vector3(i * 3, 0, -1));
			Make("Loading").transform.rotation = Quaternion.Euler(0, 90, 0);
			Make("loadingBar1", null, Vector3.zero, new tk2dClippedSprite());
		});
		Host.Scene(2, () =>
		{
			var truck = Vehicle("LARGE_TRUCK", Vector3.zero);
			var S = Controller(truck);
			Vehicle("MEDIUM_TRUCK", new Vector3(-20, 0, 0));
			S.END_PARTICLES = Make("thePartEnd", null, new Vector3(100, 0, 0), new end_POINT_L());
			var stage = new level_22 { dummy = new[] { Make("parked1", null, new Vector3(-20, 0, 30)), Make("parked2", null, new Vector3(-10, 0, 30)) }, barb = new bool[2], total_vehicles = 2 };
			// script_ starts inactive under PartLevel1/level1, so its level_22 does nothing until
			// it is activated.
			Make("script_", Make("level1", S.PART_LEVELS[0]), Vector3.zero, stage).SetActive(false);
			Make("thePart", null, Vector3.zero, new ParticleSystem());
			Make("thePart1", null, Vector3.zero, new ParticleSystem());
			Make("Model_Truck Parked", null, new Vector3(60, 0, 0));
			Make("Model_Truck_around_factory", null, new Vector3(-30, 0, 10));
		});
	}

	static void Say(string line)
	{
		Console.WriteLine("[example] " + line);
	}

	/// <summary>
	/// Moves the vehicle onto the target, as the player's driving would, and lets the game answer.
	/// </summary>
	public static void Drive(GameObject vehicle, GameObject target, float seconds)
	{
		// Moving the root object moves its children too, ARROW__ included.
		vehicle.transform.position = target.transform.position;
		Host.Seconds(seconds);
	}

	public static int Main()
	{
		Scenes();
		// Scene 0 is built at the end of the first frame; the second frame runs its Awake, Start
		// and Update.
		Application.LoadLevel(0);
		Host.Frames(2);
		Say("main menu: scene " + Application.loadedLevel);
		GameObject.Find("menu").SendMessage("btnPlay");
		// Two frames cover a load from LoadLevel, done at the end of the first, or from
		// LoadLevelAsync, done at the end of the second.
		Host.Frames(2);
		Say("Play pressed: scene " + Application.loadedLevel + ", levels unlocked up to " + PlayerPrefs.GetInt("Level"));
		// Call passes 1 only if the method takes a parameter; SendMessage throws if no script on
		// the object has the method.
		GameObject.Find("levels").SendMessage("btnPlay", 1);
		Host.Seconds(2);
		// If scene 2 has not loaded, Find returns null and this line throws.
		var S = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();
		Say("level " + PlayerPrefs.GetInt("levelConditions") + " picked: scene " + Application.loadedLevel + ", driving " + S.MAIN_PLAYER.name);
		Drive(S.MAIN_PLAYER, GameObject.Find("thePartEnd"), 1.5f);
		Say("end point reached: now driving " + S.MAIN_PLAYER.name);
		// Find sees "level1" only while PartLevel1 is active, that is when "levelConditions" is 1;
		// FindChild still reaches the inactive script_.
		foreach (var point in GameObject.Find("level1").transform.FindChild("script_").GetComponent<level_22>().dummy)
		{
			// MAIN_PLAYER is read on each pass, so the vehicle the game holds now is the one
			// driven.
			Drive(S.MAIN_PLAYER, point, 3);
			Say(point.name + " reached: its vehicle shown " + point.activeSelf + ", marker at " + GameObject.Find("thePart").transform.position);
		}
		// win is cleared in GamePlayScript.Awake and set by LEVEL_PASSED, which for level 1 raises
		// "Level" to 2 unless it is already 2 or more.
		Say((GameManager.Instance.win ? "level passed" : "level not passed") + ", \"Level\" unlocked up to " + PlayerPrefs.GetInt("Level"));
		return GameManager.Instance.win ? 0 : 1;
	}
}
