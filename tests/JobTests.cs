/*
 * Plays each player job end to end on the shared engine world that GameTest resets. A test loads a
 * scene or builds a level with Level, Vehicle and Make, advances the host by frames or seconds,
 * then checks positions, active flags, saved PlayerPrefs and the captured console log. Triggers
 * and collisions are raised by hand through Touch or SendMessage, so the order of calls in each
 * test is the order in which events reach the scripts. Most tests then read GamePlayScript and
 * GameManager.Instance to see whether the level was won, lost or handed to another vehicle.
 */
using UnityEngine;
using Xunit;
using static Program;

/// <summary>
/// One test for each job in shared/JOBS.md, run from its start as a player plays it.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void MainMenu_slides_in_opens_pages_loops_the_ship_and_quits()
	{
		// After 2.2 s the buttons are expected at rest at y -1.92. The ship, once set past x
		// -1401, is expected back at x 0 on the next frame with its z of 40 kept.
		Application.LoadLevel(0);
		Host.Seconds(2.2f);
		Assert.Equal(-1.92f, Find("play").transform.position.y, 3);
		Assert.Equal(-1.92f, Find("rateUs").transform.position.y, 3);
		var ship = Find("ship");
		ship.transform.position = new Vector3(-1401, 0, 40);
		Host.Frames(1);
		Assert.Equal(new Vector3(0, 0, 40), ship.transform.position);
		var menu = Find("menu");
		menu.SendMessage("btnFun");
		menu.SendMessage("btnRate");
		// Both button results are read from the log, because opening the link and asking for a
		// rating only write a line there.
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer", log.ToString());
		Assert.Contains("TsAdsManager: rate asked for", log.ToString());
		// Escape opens the exit dialog, and btnYes is then expected to set Host.quit.
		Host.keys.Add(KeyCode.Escape);
		Host.Frames(1);
		menu.SendMessage("btnYes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void LevelSelect_unlocks_saved_levels_and_loads_the_chosen_one()
	{
		// With level 3 saved, the lock u3 is gone and u4 stays, so every level up to the saved one
		// is open.
		PlayerPrefs.SetInt("Level", 3);
		Application.LoadLevel(1);
		Host.Frames(2);
		Assert.Null(Find("u3"));
		Assert.NotNull(Find("u4"));
		var bar = Find("loadingBar1").GetComponent<tk2dClippedSprite>();
		var loading = Find("Loading").transform;
		// The button is pressed twice, yet exactly one interstitial line is expected, so the
		// second press must be ignored while loading.
		Find("levels").SendMessage("btnPlay", 2);
		Find("levels").SendMessage("btnPlay", 2);
		Host.Seconds(1.3f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("levelConditions"));
		Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("TsAdsManager: interstitial asked for"));
		// After 1.3 s the loading spinner is expected to face forward (z 1) and the clipped bar to
		// have some width.
		Assert.Equal(1, (loading.rotation * Vector3.forward).z, 3);
		Assert.True(bar.ClipRect.width > 0);
	}

	[Fact]
	public void Level_1_played_from_the_menu_passes_and_unlocks_level_2()
	{
		// Main plays level 1 from the menu and must return 0. Afterwards only the first level part
		// is active, and the saved Level rises from 1 to 2.
		Assert.Equal(0, Main());
		var S = Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();
		Assert.True(S.PART_LEVELS[0].activeSelf);
		Assert.False(S.PART_LEVELS[1].activeSelf);
		Assert.True(S.LEVEL_COMPLETE.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		var timer = Find("timer").GetComponent<tk2dTextMesh>();
		// The timer text is read now and again 2 s later. A passed level must freeze it, still
		// starting with "01:".
		string shown = timer.text;
		Host.Seconds(2);
		Assert.StartsWith("01:", shown);
		Assert.Equal(shown, timer.text);
	}

	[Fact]
	public void Countdown_shows_the_time_left_stops_with_time_and_ends_the_level_once()
	{
		var S = Level(3, Vehicle("LARGE_TRUCK", Vector3.zero));
		var clock = Find("0_GAME_CONTROLLER").GetComponent<timeManager>();
		// With 2.5 s left the timer shows "00:02", so the seconds are cut down, not rounded.
		clock.LevelTime = 2.5f;
		Host.Frames(1);
		Assert.Equal("00:02", clock.timer.text);
		// With timeScale at 0 for 3 s, LevelTime must lose only the one step taken before the
		// pause: 2.5 to 2.48.
		Time.timeScale = 0;
		Host.Seconds(3);
		Assert.Equal(2.48f, clock.LevelTime, 3);
		Time.timeScale = 1;
		// Back at scale 1, the countdown is expected to end the level as lost within 1.6 s.
		Host.Seconds(1.6f);
		Assert.True(S.GAME_OVER.activeSelf);
		Assert.True(GameManager.Instance.gameover);
		Assert.False(GameManager.Instance.win);
		// Hiding GAME_OVER and running on for 1 s checks that the finished countdown does not
		// raise it a second time.
		S.GAME_OVER.SetActive(false);
		Host.Seconds(1);
		Assert.False(S.GAME_OVER.activeSelf);
	}

	[Fact]
	public void EndPoint_route_in_level_1_hands_over_to_the_medium_truck_parking()
	{
		// Setting levelConditions to 1 and then loading scene 2 runs level 1's own setup. The gate
		// and route are added after that, and 0.6 s passes before the truck drives.
		PlayerPrefs.SetInt("levelConditions", 1);
		Application.LoadLevel(2);
		Host.Frames(2);
		var gate = Make("gate", null, new Vector3(0, 0, 50));
		var route = Make("route", null, Vector3.zero, new level_scripts_location { gms = new[] { gate.transform } });
		Host.Seconds(0.6f);
		var S = Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();
		// Reaching the gate is expected to fade at once. 1.2 s later the large truck is gone, the
		// medium truck is the player, the route is hidden, level1's script_ runs and thePart sits
		// at (-20, -2, 30).
		Drive(S.MAIN_PLAYER, gate, 0.1f);
		Assert.True(S.FADE.activeSelf);
		Host.Seconds(1.2f);
		Assert.Equal("MEDIUM_TRUCK", S.MAIN_PLAYER.name);
		Assert.Null(Find("LARGE_TRUCK"));
		Assert.False(route.activeSelf);
		Assert.True(Find("level1").transform.FindChild("script_").gameObject.activeSelf);
		Assert.Equal(new Vector3(-20, -2, 30), Find("thePart").transform.position);
		Assert.False(GameManager.Instance.win);
	}

	[Fact]
	public void ShipIslands_route_moves_the_marker_and_island_then_passes()
	{
		var ship = Vehicle("SHIP", Vector3.zero);
		var S = Level(4, ship);
		Make("KGFMapSystem");
		var island = Make("MOVEABLE_ISLAND");
		// isl1 to isl3 sit at x 1000, 2000 and 3000, and PartIsland_0 to 3 at x 0 to 3000 with z
		// 100, so each position shows which index was chosen.
		for (int i = 1; i <= 3; i++)
			Make("isl" + i, null, new Vector3(i * 1000, 5, 0));
		var marker = Make("PartIsland_main");
		for (int i = 0; i <= 3; i++)
			Make("PartIsland_" + i, null, new Vector3(i * 1000, 0, 100));
		Make("route", null, Vector3.zero, new SHIP_islands { gms = new Transform[0], particles = marker, WHEN_ON = true, goto_island_1 = true, goto_island_2 = true, max_locates = 2 });
		Host.Seconds(0.6f);
		// After 0.6 s the island is expected at isl1.
		Assert.Equal(new Vector3(1000, 0, 0), island.transform.position);
		Drive(ship, marker, 0.1f);
		// Reaching the marker moves it to PartIsland_2 at (2000, 0, 100) and shows ISLAND_SHORT.
		Assert.Equal(new Vector3(2000, 0, 100), marker.transform.position);
		Assert.True(S.ISLAND_SHORT.activeSelf);
		// The ship waits 40 units short of the marker for 333 frames, after which the island is
		// expected at isl2. The next arrival, with max_locates at 2, passes the level and removes
		// KGFMapSystem.
		ship.transform.position = new Vector3(2000, 0, 60);
		Host.Frames(333);
		Assert.Equal(new Vector3(2000, 0, 0), island.transform.position);
		Drive(ship, marker, 0.2f);
		Assert.True(GameManager.Instance.win);
		Assert.Null(Find("KGFMapSystem"));
	}

	[Fact]
	public void ParkingStage_shows_each_vehicle_resets_the_player_and_passes_on_the_last()
	{
		var truck = Vehicle("MEDIUM_TRUCK", new Vector3(0, 0, -10));
		var S = Level(2, truck);
		// The dummies stand at z 10 with x 0, 5 and 10. The marker starts 2 below the first, at
		// (0, -2, 10).
		var dummy = new[] { Make("d1", null, new Vector3(0, 0, 10)), Make("d2", null, new Vector3(5, 0, 10)), Make("d3", null, new Vector3(10, 0, 10)) };
		var marker = Make("thePart", null, Vector3.zero, new ParticleSystem());
		Make("stage", null, Vector3.zero, new level_2 { dummy = dummy });
		Host.Frames(1);
		Assert.Equal(new Vector3(0, -2, 10), marker.transform.position);
		for (int i = 0; i < 3; i++)
		{
			Assert.False(dummy[i].activeSelf);
			// Each dummy stays hidden until the truck is driven to it for 2.7 s. Then it shows,
			// the truck returns to its start (0, 0, -10), and the marker keeps playing only while
			// dummies remain (i < 2).
			Drive(truck, dummy[i], 2.7f);
			Assert.True(dummy[i].activeSelf);
			Assert.Equal(new Vector3(0, 0, -10), truck.transform.position);
			Assert.Equal(i < 2, marker.GetComponent<ParticleSystem>().isPlaying);
		}
		// After the last dummy, the marker stays 2 below d3 and the level is won.
		Assert.Equal(new Vector3(10, -2, 10), marker.transform.position);
		Assert.True(GameManager.Instance.win);
	}

	[Fact]
	public void ShipLegs_end_near_their_marker_with_the_medium_truck_at_the_dock()
	{
		// Both leg scripts run against the same layout. Each pass resets the host, as the
		// constructor does, and builds the ship and the medium truck again.
		foreach (bool level_6 in new[] { false, true })
		{
			Host.Reset();
			var ship = Make("SHIP", null, Vector3.zero, new Rigidbody(), new RCCCarCameraConfig());
			Make("ARROW__", Make("MY_VEHICLE_COMPONENTS", ship), Vector3.zero, new ArrowLookAt());
			var S = Level(4, Vehicle("MEDIUM_TRUCK", new Vector3(0, 0, -50)));
			Make("SHIP_DM");
			var dock = Make("SHIP_ISLAND", null, new Vector3(30, 0, 30));
			var city = Make("MEDIUM_TRUCK_CITY", null, new Vector3(40, 0, 40));
			var marker = Make("marker", null, new Vector3(0, 0, 500));
			var parked = Make("parked", null, new Vector3(60, 0, 60));
			Make("thePart", null, Vector3.zero, new ParticleSystem());
			Make("thePart1", null, Vector3.zero, new ParticleSystem());
			var SCRI = Make("script_", null, Vector3.zero, new level_22 { dummy = new[] { parked }, barb = new bool[1], total_vehicles = 1 });
			if (level_6)
				Make("leg", null, Vector3.zero, new level_6 { particles = marker, SCRI = SCRI });
			else
				Make("leg", null, Vector3.zero, new level_ship_start { particles = marker, SCRI = SCRI, when = true, part1_ = true });
			Host.Frames(1);
			// After one frame the ship is MAIN_PLAYER, even though Level was given the truck.
			Assert.Same(ship, S.MAIN_PLAYER);
			// At z 480 the ship is 20 units from the marker at z 500, which is close enough to end
			// the leg. Only level_ship_start is expected to show FADE on that frame.
			ship.transform.position = new Vector3(0, 0, 480);
			Host.Frames(1);
			if (!level_6)
				Assert.True(S.FADE.activeSelf);
			Host.Seconds(1.2f);
			// 1.2 s later the truck is the player at MEDIUM_TRUCK_CITY, SHIP_DM sits at
			// SHIP_ISLAND, thePart is 2 below the parked slot and the leg object is destroyed.
			Assert.Equal("MEDIUM_TRUCK", S.MAIN_PLAYER.name);
			Assert.Equal(city.transform.position, S.MAIN_PLAYER.transform.position);
			Assert.Equal(dock.transform.position, Find("SHIP_DM").transform.position);
			Assert.Equal(new Vector3(60, -2, 60), Find("thePart").transform.position);
			Assert.True(S.LAND_STEER.activeSelf);
			Assert.Null(Find("leg"));
		}
	}

	[Fact]
	public void PumpGoal_in_level_2_parks_the_truck_at_the_pump_then_passes()
	{
		var truck = Vehicle("LARGE_TRUCK", Vector3.zero);
		var S = Level(2, truck);
		Make("newModel_Trailer_x", truck);
		var pump = Make("pump_truck_pos", null, new Vector3(7, 0, 7));
		var A = Make("0A", null, Vector3.zero, new S_levels_ease { inTruck_part1 = Make("part1"), inTruck_part2 = Make("part2") });
		var anim = Hidden("pump_anim", A);
		var goal = Make("goal", null, Vector3.zero, new trigger_in_pink { perform_no = 1 });
		var load = Make("load");
		load.tag = "pink";
		Host.Frames(1);
		// A pink-tagged load touching a perform_no 1 goal must at once hide the controls, block
		// the truck, move it to pump_truck_pos, show pump_anim and destroy the goal. The pass
		// follows 6 s later.
		Touch(goal, load);
		Assert.False(S.CONTROLS.activeSelf);
		Assert.False(truck.GetComponent<RCCCarControllerV2>().canControl);
		Assert.Equal(pump.transform.position, truck.transform.position);
		Assert.True(anim.activeSelf);
		Assert.Null(Find("goal"));
		Host.Seconds(6);
		Assert.False(anim.activeSelf);
		Assert.True(GameManager.Instance.win);
	}

	[Fact]
	public void Hazards_a_ship_crash_or_a_drowning_fail_the_level()
	{
		var truck = Vehicle("LARGE_TRUCK", Vector3.zero);
		var S = Level(3, truck);
		var crash = Make("ship crash", Vehicle("SHIP", Vector3.zero), Vector3.zero, new trigger_script());
		var drown = Make("drown col", truck, Vector3.zero, new trigger_script());
		var water = Make("water", null, Vector3.zero, new BoxCollider());
		water.tag = "water";
		var text = Make("Textdr", null, Vector3.zero, new tk2dSprite { spriteId = 1 }).GetComponent<tk2dSprite>();
		Host.Frames(1);
		// The rock touches the ship's crash trigger. GAME_OVER is then hidden again so the
		// drowning check stands on its own.
		Touch(crash, Make("rock"));
		Assert.True(S.GAME_OVER.activeSelf);
		S.GAME_OVER.SetActive(false);
		Touch(drown, water);
		Assert.True(S.GAME_OVER.activeSelf);
		// Drowning also sets Textdr's sprite to 0 and makes the water a trigger. Time keeps
		// running for 1 s, then timeScale drops to 0 and audio pauses.
		Assert.Equal(0, text.spriteId);
		Assert.True(water.GetComponent<BoxCollider>().isTrigger);
		Assert.Equal(1, Time.timeScale);
		Host.Seconds(1);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void Tunnel_lowers_the_camera_inside_and_restores_it_after()
	{
		var truck = Vehicle("LARGE_TRUCK", Vector3.zero);
		truck.AddComponent<tunnel_script>();
		Level(3, truck);
		var tunnel = Make("tunnel");
		tunnel.tag = "tunnel";
		Host.Frames(1);
		var cam = Find("RCCMainCamera").GetComponent<RCCCarCamera>();
		// Inside the tunnel the camera height is 2, and after OnTriggerExit it is back at 3, still
		// following the truck.
		Touch(truck, tunnel);
		Assert.Equal(2, cam.height);
		Touch(truck, tunnel, "OnTriggerExit");
		Assert.Equal(3, cam.height);
		Assert.Same(truck.transform, cam.playerCar);
	}

	[Fact]
	public void Arrow_turns_to_its_target()
	{
		var arrow = Vehicle("MEDIUM_TRUCK", Vector3.zero).transform.FindChild("ARROW__");
		arrow.GetComponent<ArrowLookAt>().point = Make("target", null, new Vector3(10, 3, 0));
		Host.Frames(1);
		// The target is at (10, 3, 0). A full look at it would give a forward x of about 0.958, so
		// expecting 1 shows that the arrow turns only round y and ignores the height.
		Assert.Equal(1, (arrow.rotation * Vector3.forward).x, 3);
	}

	[Fact]
	public void LoopRotate_turns_round_y_for_ever()
	{
		var wheel = Make("wheel", null, Vector3.zero, new LoopRotate());
		// The test takes 1080/95 s (about 11.37 s) as one full turn. After a quarter of that
		// (about 2.84 s) the wheel must point along +x, and after one more whole turn it must
		// point there again.
		Host.Seconds(1080f / 95 / 4);
		Assert.True((wheel.transform.rotation * Vector3.forward).x > 0.99f);
		Host.Seconds(1080f / 95);
		Assert.True((wheel.transform.rotation * Vector3.forward).x > 0.99f);
	}
}
