/*
 * Checks the guards and branches the jobs depend on: locked levels, the exit dialog, the cap on
 * the saved level, and which level number sends each stage, goal or route to a pass, a handover or
 * nothing. Each test builds only the objects the scripts look up by name and sets levelConditions
 * through Level or PlayerPrefs. It then fires triggers or collisions by hand and advances the
 * host. Tests that loop over level numbers reset the host at the top of each pass so both runs
 * start alike, and they compare outcomes with expressions such as level == 4.
 */
using UnityEngine;
using Xunit;
using static Program;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void LevelSelect_new_save_unlocks_level_1_ignores_locked_levels_and_Escape_goes_back()
	{
		// A new save starts at Level 1: u1 is removed and u2 stays.
		Application.LoadLevel(1);
		Host.Frames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Null(Find("u1"));
		Assert.NotNull(Find("u2"));
		// Level 2 is locked, so after 1.5 s the select scene is still loaded and levelConditions
		// stays 0.
		Find("levels").SendMessage("btnPlay", 2);
		Host.Seconds(1.5f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("levelConditions"));
		// Escape on the level select goes back to scene 0.
		Host.keys.Add(KeyCode.Escape);
		Host.Frames(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MainMenu_exit_dialog_blocks_Play_More_and_Rate_until_No()
	{
		Application.LoadLevel(0);
		Host.Frames(2);
		Host.keys.Add(KeyCode.Escape);
		Host.Frames(1);
		// The keys are cleared so Escape is not still held on later frames. After 1.6 s the dialog
		// is expected at y 0.
		Host.keys.Clear();
		Host.Seconds(1.6f);
		Assert.Equal(0, Find("Dialog").transform.position.y, 3);
		var menu = Find("menu");
		// While the dialog shows, btnPlay, btnFun and btnRate must do nothing: no scene change and
		// no log line.
		menu.SendMessage("btnPlay");
		menu.SendMessage("btnFun");
		menu.SendMessage("btnRate");
		Host.Frames(1);
		Assert.Equal(0, Application.loadedLevel);
		Assert.DoesNotContain("OpenURL", log.ToString());
		Assert.DoesNotContain("rate asked", log.ToString());
		// btnNo sends the dialog back to y -6 within 1.4 s, after which btnPlay loads scene 1.
		menu.SendMessage("btnNo");
		Host.Seconds(1.4f);
		Assert.Equal(-6, Find("Dialog").transform.position.y, 3);
		menu.SendMessage("btnPlay");
		Host.Frames(1);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Passing_never_unlocks_past_level_9_nor_lowers_the_saved_level()
	{
		PlayerPrefs.SetInt("Level", 8);
		var S = Level(9, Vehicle("SHIP", Vector3.zero));
		Host.Frames(1);
		// With 8 saved, passing level 9 stores 9, not 10. Passing level 2 afterwards would give 3,
		// but the saved 9 must stay.
		S.LEVEL_PASSED();
		Assert.Equal(9, PlayerPrefs.GetInt("Level"));
		PlayerPrefs.SetInt("levelConditions", 2);
		S.LEVEL_PASSED();
		Assert.Equal(9, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void EndPoint_ignores_an_unnamed_vehicle_and_in_level_7_hands_over_once_then_passes()
	{
		// The JEEP starts on the end point at (50, 0, 0). With no FADE after 1 s, a vehicle of
		// that name is shown to be ignored.
		var S = Level(7, Vehicle("JEEP", new Vector3(50, 0, 0)));
		var truck = Vehicle("LARGE_TRUCK", Vector3.zero);
		var medium = Vehicle("MEDIUM_TRUCK", new Vector3(-20, 0, 0));
		var end = Make("thePartEnd", null, new Vector3(50, 0, 0), new end_POINT_L());
		S.END_PARTICLES = end;
		S.DUMMY_VEH_IN_LTRUCK = Hidden("dummyVehicle");
		var parked = Make("parked", null, new Vector3(-20, 0, 30));
		Make("script_", Make("level7", S.PART_LEVELS[6]), Vector3.zero, new level_22 { dummy = new[] { parked }, barb = new bool[1], total_vehicles = 1 }).SetActive(false);
		Make("thePart", null, Vector3.zero, new ParticleSystem());
		Make("thePart1", null, Vector3.zero, new ParticleSystem());
		Make("Model_Truck Parked");
		Make("Model_Truck_around_factory");
		Make("Model_Trailer_x");
		Host.Seconds(1);
		Assert.False(S.FADE.activeSelf);
		S.MAIN_PLAYER = truck;
		// Start is called again by hand after MAIN_PLAYER is switched to the truck, and 0.6 s
		// passes before driving.
		end.GetComponent<end_POINT_L>().Start();
		Host.Seconds(0.6f);
		// The first arrival swaps to the medium truck and hides the end point. Parking at the
		// level7 spot swaps back and shows the end moved to (245, -2.72, -745), without a win.
		// Only the second arrival passes.
		Drive(truck, end, 1.2f);
		Assert.Same(medium, S.MAIN_PLAYER);
		Assert.False(end.activeSelf);
		Drive(medium, parked, 1.2f);
		Assert.Same(truck, S.MAIN_PLAYER);
		Assert.True(end.activeSelf);
		Assert.Equal(new Vector3(245f, -2.72f, -745f), end.transform.position);
		Assert.False(GameManager.Instance.win);
		Drive(truck, end, 0.7f);
		Assert.True(GameManager.Instance.win);
	}

	[Fact]
	public void ShipRoute_moves_the_marker_on_and_its_last_point_passes_except_in_level_9()
	{
		foreach (int level in new[] { 4, 9 })
		{
			Host.Reset();
			var ship = Vehicle("SHIP", Vector3.zero);
			var S = Level(level, ship);
			Make("KGFMapSystem");
			var points = new[] { Make("p1", null, new Vector3(0, 0, 100)), Make("p2", null, new Vector3(0, 0, 200)) };
			var marker = Make("marker");
			var route = Make("route", null, Vector3.zero, new SHIP_location { gms = new[] { points[0].transform, points[1].transform }, particles = marker, WHEN_ON = true });
			Host.Seconds(0.6f);
			// Reaching p1 moves the marker to p2 and shows JEEP_SHORT.
			Drive(ship, points[0], 0.1f);
			Assert.Equal(points[1].transform.position, marker.transform.position);
			Assert.True(S.JEEP_SHORT.activeSelf);
			Drive(ship, points[1], 0.2f);
			Assert.Equal(level == 4, GameManager.Instance.win);
			Assert.Equal(level == 9, S.FADE.activeSelf);
			// The bool cast uses Unity's object test, which is false once the object is destroyed.
			// Level 4 passes and destroys the route; level 9 fades and keeps it.
			Assert.Equal(level == 9, (bool)route);
		}
	}

	[Fact]
	public void LoadingStage_last_vehicle_passes_the_level_or_in_level_8_hands_on_to_the_ship()
	{
		foreach (int level in new[] { 3, 8 })
		{
			Host.Reset();
			var truck = Vehicle("MEDIUM_TRUCK", Vector3.zero);
			var S = Level(level, truck);
			var ship = Vehicle("SHIP", new Vector3(0, 0, -300));
			Make("Model_Truck Parked");
			Make("Model_Truck Parked DOCK");
			Make("SHIP_DM");
			Make("thePart", null, Vector3.zero, new ParticleSystem());
			Make("thePart1", null, Vector3.zero, new ParticleSystem());
			Make("script_2", Make("level8", S.PART_LEVELS[7]), Vector3.zero, new level_ship_start { particles = Make("marker", null, new Vector3(0, 0, 900)) });
			var spot = Make("spot", null, new Vector3(0, 0, 20));
			var slot = Make("slot", null, new Vector3(0, 0, 5));
			slot.transform.rotation = Quaternion.Euler(0, 90, 0);
			Make("stage", null, Vector3.zero, new fromTruckMed_to_Ship { WHEN_ON = true, MAIN_PLAYER = truck, dummy = new[] { spot }, dummy_inTruck = new[] { slot }, barb = new bool[1], total_vehicles = 1 });
			Host.Frames(1);
			// The truck is placed on the slot 0.2 higher. The slot faces +x after its 90-degree
			// turn round y, yet the truck must face -x.
			Assert.Equal(new Vector3(0, 0.2f, 5), truck.transform.position);
			Assert.Equal(-1, (truck.transform.rotation * Vector3.forward).x, 3);
			// Driving to the spot shows it. Level 3 then passes and removes MEDIUM_TRUCK, while
			// level 8 gives control to the ship and removes the stage.
			Drive(truck, spot, 1.3f);
			Assert.True(spot.activeSelf);
			Assert.Equal(level == 3, GameManager.Instance.win);
			Assert.Equal(level == 8, S.MAIN_PLAYER == ship);
			Assert.Null(Find(level == 3 ? "MEDIUM_TRUCK" : "stage"));
		}
	}

	[Fact]
	public void CraneGoals_ignore_wrong_loads_and_levels_then_level_6_goes_on_to_the_ship_and_level_4_passes()
	{
		foreach (int level in new[] { 6, 4 })
		{
			Host.Reset();
			var S = Level(level, Vehicle("SHIP", Vector3.zero));
			S.controls_4.SetActive(true);
			var arrow = Hidden("darrow", S.controls_4).transform;
			S.in_ship_vehicles = new ship_vehicles_holder { d_cement1 = Hidden("d_cement1"), d_exa1 = Hidden("d_exa1"), d_hill1 = Hidden("d_hill1"), d_fork1 = Hidden("d_fork1") };
			S.crn = new crane_holder { ship_parts = Make("ship_parts") };
			var A = Make("0A", null, Vector3.zero, new S_levels_ease { inTruck_part1 = Make("part1"), inTruck_part2 = Make("part2") });
			var pick = Make("particles_to_pick", A, Vector3.zero, new trigger_in_pink { perform_no = 41 });
			var deck = Make("ship_vehicles");
			var put1 = Make("particles_to_put_sh1", deck, Vector3.zero, new trigger_in_pink { perform_no = 91 });
			var put2 = Make("particles_to_put_sh2", deck, Vector3.zero, new trigger_in_pink { perform_no = 92 });
			put1.SetActive(false);
			put2.SetActive(false);
			var mad = Make("mad");
			var hook = Make("c41_hook");
			Make("c42_hook");
			var rope = Make("Rope End", null, Vector3.zero, new Rigidbody()).GetComponent<Rigidbody>();
			Make("pickit42", null, new Vector3(5, 0, 0));
			var dock = Make("S6", null, new Vector3(0, 0, -100));
			Make("sh_p6");
			Host.Frames(1);
			// The player vehicle touching the pick point must be ignored, and so must mad while
			// levelConditions is 7. Pick stays active and rope drag stays 0.
			Touch(pick, S.MAIN_PLAYER);
			PlayerPrefs.SetInt("levelConditions", 7);
			Touch(pick, mad);
			PlayerPrefs.SetInt("levelConditions", level);
			Assert.True(pick.activeSelf);
			Assert.Equal(0, rope.drag);
			// At the right level, mad takes the hook as its child and rope drag becomes 39. After
			// 0.3 s darrow sits at x 308 to 327.9 and y 8.
			Touch(pick, mad);
			Assert.Same(mad.transform, hook.transform.parent);
			Assert.Equal(39, rope.drag);
			Host.Seconds(0.3f);
			Assert.InRange(arrow.localPosition.x, 308f, 327.9f);
			Assert.Equal(8, arrow.localPosition.y);
			// Dropping at put1 destroys c41_hook, sets drag to 2 and moves pick to pickit42 at (5,
			// 0, 0). The second round ends with darrow at y -138.
			Touch(put1, mad);
			Assert.Null(Find("c41_hook"));
			Assert.Equal(2, rope.drag);
			Assert.Equal(new Vector3(5, 0, 0), pick.transform.position);
			Touch(pick, mad);
			Touch(put2, mad);
			Host.Seconds(0.3f);
			Assert.InRange(arrow.localPosition.x, 308f, 327.9f);
			Assert.Equal(-138, arrow.localPosition.y);
			Host.Seconds(1);
			// After 1 s, level 6 shows the hill and fork vehicles, moves the player to S6 and
			// shows SHIP_STEER. Level 4 shows the cement and excavator vehicles and passes.
			Assert.Equal(level == 6, S.in_ship_vehicles.d_hill1.activeSelf && S.in_ship_vehicles.d_fork1.activeSelf);
			Assert.Equal(level == 4, S.in_ship_vehicles.d_cement1.activeSelf && S.in_ship_vehicles.d_exa1.activeSelf);
			Assert.Equal(level == 4, GameManager.Instance.win);
			Assert.Equal(level == 6 ? dock.transform.position : Vector3.zero, S.MAIN_PLAYER.transform.position);
			Assert.Equal(level == 6, S.SHIP_STEER.activeSelf);
		}
	}

	[Fact]
	public void Level_7_goals_move_the_truck_then_swap_to_the_excavator_then_pass()
	{
		var truck = Vehicle("LARGE_TRUCK", Vector3.zero);
		var S = Level(7, truck);
		Make("newModel_Trailer_x", truck);
		S.orange = Make("orange");
		S.DMT = Hidden("DMT");
		var excavator = Vehicle("VEH_EXA", new Vector3(0, 0, -40));
		GameObject part1 = Make("part1"), part2 = Make("part2");
		Make("0A", null, Vector3.zero, new S_levels_ease { inTruck_part1 = part1, inTruck_part2 = part2 });
		var goal = Make("particles_truck", null, new Vector3(0, 0, 10), new trigger_in_pink { perform_no = 1 });
		var last = Make("goal", null, new Vector3(0, 0, 90), new trigger_in_pink { perform_no = 1 });
		Make("T5", null, new Vector3(0, 0, 50));
		Make("L7_2", null, new Vector3(0, 0, 60));
		Make("T1", null, new Vector3(0, 0, 70));
		var load = Make("load");
		load.tag = "pink";
		Host.Frames(1);
		// The first goal touch fades. 1 s later the truck is at T5, the goal at L7_2, and orange
		// is parented to the truck.
		Touch(goal, load);
		Assert.True(S.FADE.activeSelf);
		Host.Seconds(1);
		Assert.Equal(new Vector3(0, 0, 50), truck.transform.position);
		Assert.Equal(new Vector3(0, 0, 60), goal.transform.position);
		Assert.Same(truck.transform, S.orange.transform.parent);
		// The second touch removes the truck and its goal and makes VEH_EXA the player at T1, with
		// part1 and DMT shown and part2 hidden. Touching the last goal with exa_d then hides part1
		// and passes the level.
		Touch(goal, load);
		Host.Seconds(1);
		Assert.Null(Find("LARGE_TRUCK"));
		Assert.Null(Find("particles_truck"));
		Assert.Same(excavator, S.MAIN_PLAYER);
		Assert.Equal(new Vector3(0, 0, 70), excavator.transform.position);
		Assert.True(part1.activeSelf && !part2.activeSelf && S.DMT.activeSelf);
		Touch(last, Make("exa_d"));
		Assert.False(part1.activeSelf);
		Assert.True(GameManager.Instance.win);
	}

	[Fact]
	public void Level_8_crane_takes_over_from_the_truck_then_hands_back_to_the_ship()
	{
		var truck = Vehicle("MEDIUM_TRUCK", Vector3.zero);
		var S = Level(8, truck);
		S.orange = Make("orange", truck);
		S.crn = new crane_holder { ship_parts = Make("ship_parts") };
		var ship = Vehicle("SHIP", new Vector3(0, 0, 1000));
		var A = Make("0A", null, Vector3.zero, new S_levels_ease { inTruck_part1 = Make("part1"), inTruck_part2 = Make("part2") });
		var pick = Make("particles_to_pick", A, Vector3.zero, new trigger_in_pink());
		pick.SetActive(false);
		var goal = Make("goal", null, Vector3.zero, new trigger_in_pink { perform_no = 81 });
		var crane = Make("Crane_Upper_Rig");
		Make("crane_rot_l41");
		var deck = Make("ship_vehicles");
		var put = Make("particles_to_put_sh1", deck, Vector3.zero, new trigger_in_pink { perform_no = 91 });
		var excavator = Hidden("Excevator1", deck);
		put.SetActive(false);
		var mad = Make("mad");
		Make("c81_hook");
		Make("Rope End", null, Vector3.zero, new Rigidbody());
		Make("S1", null, new Vector3(0, 0, 300));
		Make("sh_p6");
		var load = Make("load");
		load.tag = "pink";
		Host.Frames(1);
		// After 1 s the medium truck is destroyed while its child orange still exists. The crane
		// rig holds the camera, and the crane controls replace the normal ones.
		Touch(goal, load);
		Host.Seconds(1);
		Assert.Null(Find("MEDIUM_TRUCK"));
		Assert.NotNull(Find("orange"));
		Assert.True(S.controls_4.activeSelf && !S.CONTROLS.activeSelf);
		Assert.Same(crane.transform, Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar);
		// The pick point is expected to be switched to perform_no 881 for the crane.
		Assert.Equal(881, pick.GetComponent<trigger_in_pink>().perform_no);
		Touch(pick, mad);
		Assert.True(put.activeSelf);
		// Dropping at put1 shows Excevator1. 2.6 s later the ship at S1 is the player, and the
		// normal controls come back along with SHIP_STEER.
		Touch(put, mad);
		Assert.True(excavator.activeSelf);
		Host.Seconds(2.6f);
		Assert.Same(ship, S.MAIN_PLAYER);
		Assert.Equal(new Vector3(0, 0, 300), ship.transform.position);
		Assert.True(!S.controls_4.activeSelf && S.CONTROLS.activeSelf && S.SHIP_STEER.activeSelf);
	}

	[Fact]
	public void Contacts_crash_the_ship_except_in_tunnels_and_water_and_drown_land_vehicles_only_in_water()
	{
		var truck = Vehicle("LARGE_TRUCK", Vector3.zero);
		var ship = Vehicle("SHIP", new Vector3(50, 0, 0));
		var S = Level(3, truck);
		Make("DEC _dont del", null, Vector3.zero, new dec());
		truck.AddComponent<CollisionScript>();
		ship.AddComponent<CollisionScript>();
		var crash = Make("ship crash", ship, Vector3.zero, new trigger_script());
		var tunnel = Make("tunnel");
		var water = Make("water", null, Vector3.zero, new BoxCollider());
		var rock = Make("rock");
		tunnel.tag = "tunnel";
		water.tag = "water";
		Host.Frames(1);
		// The crash trigger must ignore tunnel and water. Collisions of the ship with tunnel or
		// water, and of the truck with rock or tunnel, must not end the level.
		Touch(crash, tunnel);
		Touch(crash, water);
		foreach (var pair in new[] { new[] { ship, tunnel }, new[] { ship, water }, new[] { truck, rock }, new[] { truck, tunnel } })
			pair[0].SendMessage("OnCollisionEnter", new Collision { gameObject = pair[1] });
		Assert.False(S.GAME_OVER.activeSelf);
		// Only the ship hitting rock and the truck hitting water raise GAME_OVER. It is hidden
		// between the two so each check stands on its own.
		ship.SendMessage("OnCollisionEnter", new Collision { gameObject = rock });
		Assert.True(S.GAME_OVER.activeSelf);
		S.GAME_OVER.SetActive(false);
		truck.SendMessage("OnCollisionEnter", new Collision { gameObject = water });
		Assert.True(S.GAME_OVER.activeSelf);
	}

	[Fact]
	public void LevelMod_in_level_5_puts_the_first_marker_2_below_idm1()
	{
		Level(5, Vehicle("MEDIUM_TRUCK", Vector3.zero));
		for (int i = 1; i <= 3; i++)
			Make("idm" + i, null, new Vector3(i * 10, 4, 0));
		Make("thePart", null, Vector3.zero, new ParticleSystem());
		Make("stage", null, Vector3.zero, new level_MOD { dummy = new[] { Make("d1"), Make("d2"), Make("d3") } });
		Host.Frames(1);
		Assert.Equal(new Vector3(10, 2, 0), Find("thePart").transform.position);
	}
}
