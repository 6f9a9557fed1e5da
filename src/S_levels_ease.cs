/*
 * Runs the scripted stages of the levels. Triggers call the reached_at_point methods with a step
 * number; these freeze the player vehicle, fade, swap or move vehicles, move the marker particles
 * to the next spot, attach or drop crane loads, and finally call LEVEL_PASSED on S. Delayed steps
 * run through Invoke by method name, so renaming those private methods stops them without any
 * error. g_temp and l_temp carry the next vehicle and its spot into changeCar.
 */
using UnityEngine;

public class S_levels_ease : MonoBehaviour {
	/// <summary>
	/// Start overwrites any inspector value with the component on 0_GAME_CONTROLLER; every method
	/// here depends on it.
	/// </summary>
	public GamePlayScript S;
	/// <summary>
	/// Set together with l_temp just before changeCar runs; otherwise changeCar reuses the previous
	/// pair.
	/// </summary>
	private GameObject g_temp;
	public Transform l_temp;
	/// <summary>
	/// Two in-truck pieces shown in turn; part2 starts hidden and appears once step 1 of
	/// reached_at_point hands over to the cement vehicle.
	/// </summary>
	public  GameObject inTruck_part1;
	public  GameObject inTruck_part2;
	
	// Use this for initialization
	void Start () {
		inTruck_part2.SetActive(false);
		S = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>();
	}
	
	/// <summary>
	/// Only step 1 acts: it pauses, freezes the player at pump_truck_pos, plays pump_anim and ends
	/// the level six seconds later in endlevel.
	/// </summary>
	public void reached_at_point2(int i){
		if (i == 1)
		{
			S.btnPause_forLevel();
			S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
			S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = false;
			// Zeroes the trailer's rotation relative to its parent so a bent angle does not carry
			// over through the teleport.
			GameObject.Find("newModel_Trailer_x").transform.localRotation = Quaternion.Euler(Vector3.zero);
			S.MAIN_PLAYER.transform.position = GameObject.Find("pump_truck_pos").transform.position;
			S.MAIN_PLAYER.transform.rotation = GameObject.Find("pump_truck_pos").transform.rotation;
			// Reached through its parent because GameObject.Find does not return inactive objects.
			GameObject.Find("0A").transform.FindChild("pump_anim").gameObject.SetActive(true);
			Invoke("endlevel",6f);
		}
	}

	/// <summary>
	/// Step 1 fades and swaps to the cement vehicle in next31; step 2 swaps to VEH_EXA after one
	/// second and moves the truck marker to l3_static2 with perform_no 3; step 3 passes the level.
	/// </summary>
	public void reached_at_point3(int i){
		if (i == 1)
		{
			S.start_fading();
			// The one-second delay lets the fade cover the vehicle swap done in next31.
			Invoke("next31",1f);
		}
		if (i == 2)
		{
			g_temp = GameObject.Find("VEH_EXA"); 
 	 		l_temp = GameObject.Find("l3_exa").transform;
			S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
			S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = false;
			Invoke("changeCar",1f);
			// Activated through 0A first so the GameObject.Find calls below can see the marker.
			GameObject.Find("0A").transform.FindChild("particles_truck").gameObject.SetActive(true);
			GameObject.Find("particles_truck").GetComponent<trigger_in_pink>().perform_no = 3;
			GameObject.Find("particles_truck").transform.position = GameObject.Find("l3_static2").transform.position;
		}
		if (i == 3)
		{
			S.LEVEL_PASSED();
		}
	}
	
	/// <summary>
	/// Replaces the current vehicle with VEH_CEMENT at l3_cement, shows DMT with its parts hidden
	/// at dummy_level3, parks VEH_EXA at l3_exa and moves the truck marker to l3_static1 with
	/// perform_no 2.
	/// </summary>
	void next31(){
		Destroy(S.MAIN_PLAYER);
		S.DMT.transform.FindChild("parts_in_dummy").gameObject.SetActive(false);
		S.DMT.SetActive(true);
		S.DMT.transform.position = GameObject.Find("dummy_level3").transform.position;
		S.DMT.transform.rotation = GameObject.Find("dummy_level3").transform.rotation;
		g_temp = GameObject.Find("VEH_CEMENT"); 
 	 	l_temp = GameObject.Find("l3_cement").transform;
		GameObject.Find("VEH_EXA").transform.position = GameObject.Find("l3_exa").transform.position;
		GameObject.Find("VEH_EXA").transform.rotation = GameObject.Find("l3_exa").transform.rotation;
		// Called directly, not invoked, because the one-second fade has already passed.
		changeCar();
		GameObject.Find("0A").transform.FindChild("particles_truck").gameObject.SetActive(true);
		GameObject.Find("particles_truck").GetComponent<trigger_in_pink>().perform_no = 2;
		GameObject.Find("particles_truck").transform.position = GameObject.Find("l3_static1").transform.position;
		
	}
	
	
	/// <summary>
	/// Hides the pump animation before reporting the level passed.
	/// </summary>
	void endlevel(){
			GameObject.Find("0A").transform.FindChild("pump_anim").gameObject.SetActive(false);
			S.LEVEL_PASSED();
	}
	
	/// <summary>
	/// Invoked 1.44 s after step 1000 under levelConditions 5: switches to the crane, turns its rig
	/// to crane_rot_l51, shows both ship vehicles and moves the pick marker to pickit41 as step 41,
	/// with both drop markers placed.
	/// </summary>
	public void next51(){
		S.crane_use();
		GameObject.Find("Crane_Upper_Rig").transform.rotation = GameObject.Find("crane_rot_l51").transform.rotation;
		S.in_ship_vehicles.d_cement1.SetActive(true);
		S.in_ship_vehicles.d_exa1.SetActive(true);
		GameObject.Find("particles_to_pick").transform.position = GameObject.Find("pickit41").transform.position;
		GameObject.Find("particles_to_pick").transform.rotation = GameObject.Find("pickit41").transform.rotation;
		GameObject.Find("particles_to_pick").GetComponent<trigger_in_pink>().perform_no = 41;
		GameObject.Find("ship_vehicles").transform.FindChild("particles_to_put_sh1").localPosition =  GameObject.Find("particles_to_put_pos1").transform.localPosition;
		GameObject.Find("ship_vehicles").transform.FindChild("particles_to_put_sh2").localPosition = GameObject.Find("particles_to_put_pos2").transform.localPosition;
	
	
	}
	
	/// <summary>
	/// Invoked one second after step 92 under levelConditions 6: leaves crane mode, sets up the
	/// ship level and resumes.
	/// </summary>
	public void next61(){
		S.crane_revert();
		S.SHIP_LEVEL();
		S.btnResume();
		S.MAIN_PLAYER.transform.position = GameObject.Find("S6").transform.position;
		S.MAIN_PLAYER.transform.rotation = GameObject.Find("S6").transform.rotation;
	
		S.crn.ship_parts.transform.rotation = GameObject.Find("sh_p6").transform.rotation;
		S.crn.ship_parts.transform.position = GameObject.Find("sh_p6").transform.position;
		
		// Unfrozen last so physics starts only once the vehicle and ship parts are in place.
		S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = false;
		S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = true;
	}
		
	public void reached_at_point(int i){
		// With levelConditions 5 the finishing step leads into the crane stage instead of passing
		// the level.
		if (i == 1000)
		{
			if(PlayerPrefs.GetInt("levelConditions") == 5)
			{
				S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
				S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = false;
				
				S.start_fading();
				// next51 at 1.44 s runs before the vehicle is destroyed at 1.9 s, both under the
				// fade.
				Invoke("next51",1.44f);
				Destroy(S.MAIN_PLAYER,1.9f);
			}
			else
			{
				S.LEVEL_PASSED();
			}
		}
		if (i == 1)
		{			
			// The cement vehicle takes over at T1 one second later, while the in-truck pieces
			// switch at once.
			g_temp = GameObject.Find("VEH_CEMENT"); 
 	 		l_temp = GameObject.Find("T1").transform;
			
			S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
			S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = false;
			
			Invoke("changeCar",1f);
			inTruck_part1.SetActive(false);
			inTruck_part2.SetActive(true);
			
		}
		if (i == 2)
		{
			inTruck_part2.SetActive(false);
			S.LEVEL_PASSED();
		}
		if (i == 3)
		{
			// Parents the hook to mad at zero local offset so it moves with mad.
			GameObject.Find("c1_hook").transform.parent = GameObject.Find("mad").transform;
			GameObject.Find("c1_hook").transform.localPosition = Vector3.zero;
			picked_up_from_crane();
		}
		if (i == 4)
		{
			// Requires mad to hold a child, since GetChild(0) throws on a childless transform;
			// that first child is removed as the dropped load.
			if(GameObject.Find("mad").transform.GetChild(0).gameObject)Destroy(GameObject.Find("mad").transform.GetChild(0).gameObject);
			// The dropped load reappears as the first child of Cmt1.
			GameObject.Find("Cmt1").transform.GetChild(0).gameObject.SetActive(true);
			picked_off_from_crane();
		}
		if (i == 881)
		{
			GameObject.Find("c81_hook").transform.parent = GameObject.Find("mad").transform;
			GameObject.Find("c81_hook").transform.localPosition = Vector3.zero;
			GameObject.Find("ship_vehicles").transform.FindChild("particles_to_put_sh1").gameObject.SetActive(true);
			picked_up_from_crane();
		}
		// Drops the load, shows Excevator1 on the ship, and after 1.5 s next85 fades into next86.
		if (i == 882)
		{
			if(GameObject.Find("mad").transform.GetChild(0).gameObject)Destroy(GameObject.Find("mad").transform.GetChild(0).gameObject);
			picked_off_from_crane();
			GameObject.Find("ship_vehicles").transform.FindChild("Excevator1").gameObject.SetActive(true);
			Invoke("next85",1.5f);
		}
	}

	/// <summary>
	/// Makes g_temp the player, refreshes the camera, places it at l_temp, unfreezes it and updates
	/// the orange marker.
	/// </summary>
	void changeCar(){
		S.MAIN_PLAYER = g_temp;
		S.All_level_cam();
		S.MAIN_PLAYER.transform.position = l_temp.position;
		S.MAIN_PLAYER.transform.rotation = l_temp.rotation;
		S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = false;
		S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = true;
		S.orange_marker_changer();
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	

	/// <summary>
	/// Runs one second after step 1 of reached_at_point7: moves the player to T5, unfreezes it,
	/// straightens the trailer and moves the truck marker to L7_2 with perform_no 2.
	/// </summary>
	void next71(){
		S.MAIN_PLAYER.transform.position = GameObject.Find("T5").transform.position;
		S.MAIN_PLAYER.transform.rotation = GameObject.Find("T5").transform.rotation;
		
		S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = false;
		S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = true;
		
		GameObject.Find("newModel_Trailer_x").transform.localRotation = Quaternion.Euler(Vector3.zero);
		GameObject.Find("particles_truck").GetComponent<trigger_in_pink>().perform_no = 2;
		GameObject.Find("particles_truck").transform.position = GameObject.Find("L7_2").transform.position;
		S.orange_marker_changer();
	}
	
	void next81(){
		// Detached first because destroying the player would also destroy its children.
		S.orange.transform.parent = null;
		Destroy(S.MAIN_PLAYER);
		S.l8_crane();
		GameObject.Find("Crane_Upper_Rig").transform.rotation = GameObject.Find("crane_rot_l41").transform.rotation;
	}
	
	/// <summary>
	/// Swaps in the excavator at T1, restores in-truck part1, removes the truck marker and shows
	/// DMT.
	/// </summary>
	void next72(){
		Destroy(S.MAIN_PLAYER);
		g_temp = GameObject.Find("VEH_EXA"); 
 	 	l_temp = GameObject.Find("T1").transform;
		
		inTruck_part2.SetActive(false);
		inTruck_part1.SetActive(true);
		
		changeCar();
		Destroy(GameObject.Find("particles_truck"));
		S.DMT.SetActive(true);
	}
	
	/// <summary>
	/// Steps 1, 2 and 81 fade, freeze the player and one second later run next71, next72 or next81;
	/// step 3 hides part1 and passes the level; other values do nothing.
	/// </summary>
	public void reached_at_point7(int i){
		if(i == 1){
			S.start_fading();
			S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
			S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = false;
			Invoke("next71",1f);
		}
		else if(i == 2){
			S.start_fading();
			S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
			S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = false;
			Invoke("next72",1f);
		}
		else if(i == 3){
			inTruck_part1.SetActive(false);
			S.LEVEL_PASSED();
		}
		else if(i == 81)
		{
			S.start_fading();
			S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
			S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = false;
			Invoke("next81",1f);
		}
	}
	
	/// <summary>
	/// Second fade after the excavator is on the ship; next86 follows one second later.
	/// </summary>
	void next85(){
		S.start_fading();
		Invoke("next86",1f);
	}
	
	/// <summary>
	/// Like next61, but places the player at S1 and resumes only after unfreezing.
	/// </summary>
	void next86(){
		S.crane_revert();
		S.SHIP_LEVEL();
		S.MAIN_PLAYER.transform.position = GameObject.Find("S1").transform.position;
		S.MAIN_PLAYER.transform.rotation = GameObject.Find("S1").transform.rotation;
	
		S.crn.ship_parts.transform.rotation = GameObject.Find("sh_p6").transform.rotation;
		S.crn.ship_parts.transform.position = GameObject.Find("sh_p6").transform.position;
		
		S.MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = false;
		S.MAIN_PLAYER.GetComponent<RCCCarControllerV2>().canControl = true;
		S.btnResume();
	}
	
	/// <summary>
	/// Shows the darrow hint at local (x, y); the first call adds LeftArrowEffect, later calls
	/// pause the existing tween instead of adding a duplicate, then resume it after moving.
	/// </summary>
	void draw_arrow(float x,float y){
			GameObject.Find("controls_4").transform.FindChild("darrow").gameObject.SetActive(true);
			if(GameObject.Find("darrow").GetComponent<LeftArrowEffect>()){
					iTween.Pause(GameObject.Find("darrow"));
			}else{
					GameObject.Find("darrow").AddComponent<LeftArrowEffect>(); 
			}
			GameObject.Find("darrow").transform.localPosition = new Vector3(x,y,0);
			iTween.Resume(GameObject.Find("darrow"));
	
	}
	
	/// <summary>
	/// Crane loop: 41 picks the first load, 91 drops it and sets up the second pick at pickit42 as
	/// step 42, 42 picks it, 92 drops it and finishes.
	/// </summary>
	public void reached_at_point4(int i){
		if (i == 41)
		{
			GameObject.Find("c41_hook").transform.parent = GameObject.Find("mad").transform;
			GameObject.Find("c41_hook").transform.localPosition = Vector3.zero;
			picked_up_from_crane();
			GameObject.Find("ship_vehicles").transform.FindChild("particles_to_put_sh1").gameObject.SetActive(true);
			draw_arrow(328f, 8f);
			
		}
		if (i == 91)
		{
			if(GameObject.Find("mad").transform.GetChild(0).gameObject)Destroy(GameObject.Find("mad").transform.GetChild(0).gameObject);
			picked_off_from_crane();
			if(PlayerPrefs.GetInt("levelConditions") == 5){
 	 			GameObject.Find("0A").transform.FindChild("island_copy1").gameObject.SetActive(true);
 	 	}
			// Condition 6 puts a hill on the ship; any other condition puts a cement vehicle
			// there.
			if(PlayerPrefs.GetInt("levelConditions") == 6){
			    S.in_ship_vehicles.d_hill1.SetActive(true);
			} else {
			    S.in_ship_vehicles.d_cement1.SetActive(true);
			}
			GameObject.Find("0A").transform.FindChild("particles_to_pick").gameObject.SetActive(true);
			GameObject.Find("particles_to_pick").transform.position=GameObject.Find("pickit42").transform.position;
			GameObject.Find("particles_to_pick").transform.rotation=GameObject.Find("pickit42").transform.rotation;
			GameObject.Find("particles_to_pick").GetComponent<trigger_in_pink>().perform_no = 42;
			draw_arrow(328f, -138f);
		}
		if (i == 42)
		{			
			GameObject.Find("c42_hook").transform.parent = GameObject.Find("mad").transform;
			GameObject.Find("c42_hook").transform.localPosition = Vector3.zero;
			picked_up_from_crane();
			GameObject.Find("ship_vehicles").transform.FindChild("particles_to_put_sh2").gameObject.SetActive(true);
		}
		if (i == 92)
		{
			if(GameObject.Find("mad").transform.GetChild(0).gameObject)Destroy(GameObject.Find("mad").transform.GetChild(0).gameObject);
			picked_off_from_crane();
			if(PlayerPrefs.GetInt("levelConditions") == 5){
 	 			GameObject.Find("0A").transform.FindChild("island_copy2").gameObject.SetActive(true);
 	 	}
 	 	// Under condition 6 the level continues on the ship through next61; otherwise the
 	 	// excavator is shown and the level passes.
 	 	if(PlayerPrefs.GetInt("levelConditions") == 6){
			    S.in_ship_vehicles.d_fork1.SetActive(true);
			    S.start_fading();
				Invoke("next61",1f);
			} else {
			    S.in_ship_vehicles.d_exa1.SetActive(true);
			    S.LEVEL_PASSED();
			}
		}
	}
		
	
	/// <summary>
	/// Drag of 39 while a load hangs, against 2 when empty, damps the rope end's swing.
	/// </summary>
	void picked_up_from_crane(){
		GameObject.Find("Rope End").GetComponent<Rigidbody>().drag = 39f;
	}
	void picked_off_from_crane(){
		GameObject.Find("Rope End").GetComponent<Rigidbody>().drag = 2f;
	}	
}
