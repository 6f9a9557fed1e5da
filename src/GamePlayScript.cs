using UnityEngine;

/// <summary>
/// The vehicles on the ship's deck.
/// </summary>
[System.Serializable]
public class ship_vehicles_holder
{
	public GameObject d_cement1, d_exa1, d_hill1, d_fork1;
}

/// <summary>
/// The crane, and the ship parts it loads.
/// </summary>
[System.Serializable]
public class crane_holder
{
	public GameObject ship_parts;
}

/// <summary>
/// Level controller on "0_GAME_CONTROLLER": starts the chosen level, ends it, and holds the vehicle
/// the player drives now. The objects it shows and hides are set by the scene, since
/// GameObject.Find cannot see inactive objects.
/// </summary>
public class GamePlayScript : MonoBehaviour {

	public GameObject MAIN_PLAYER;
	public GameObject DMT, orange, END_PARTICLES, DUMMY_VEH_IN_LTRUCK;
	public ship_vehicles_holder in_ship_vehicles;
	public crane_holder crn;
	
	// PartLevel1 to PartLevel9, in that order.
	public GameObject[] PART_LEVELS;
	public GameObject LEVEL_COMPLETE, GAME_OVER, FADE;
	// Driving controls, crane controls ("controls_4") and the ship's and land vehicles' steering.
	public GameObject CONTROLS, controls_4, SHIP_STEER, LAND_STEER;
	public GameObject JEEP_SHORT, ISLAND_SHORT;
	
	void Awake ()
	{
		for(int i=0;i<PART_LEVELS.Length;i++)
			PART_LEVELS[i].SetActive(i+1 == PlayerPrefs.GetInt("levelConditions"));
		
		// GameManager outlives scene loads, so its per-level flags start again here.
		GameManager.Instance.L7_CONTINUE=false;
		GameManager.Instance.win=false;
		GameManager.Instance.gameover=false;
		GameManager.Instance.FadeProcess=false;
		GameManager.Instance.B_PAUSE=false;
	}
	
	void Start ()
	{
		GetComponent<timeManager>().pause=false;
	}
	
	public void LEVEL_PASSED()
	{
		GameManager.Instance.win=true;
		GetComponent<timeManager>().pause=true;
		
		// Unlocks the next level, up to 9; a replayed lower level keeps the higher value.
		int next = PlayerPrefs.GetInt("levelConditions")+1;
		if(next > 9)
			next = 9;
		if(next > PlayerPrefs.GetInt("Level"))
			PlayerPrefs.SetInt("Level",next);
		
		LEVEL_COMPLETE.SetActive(true);
	}
	
	public void endFunc()
	{
		GameManager.Instance.gameover=true;
		GetComponent<timeManager>().pause=true;
		GAME_OVER.SetActive(true);
	}
	
	public void start_fading()
	{
		GameManager.Instance.FadeProcess=true;
		FADE.SetActive(true);
		// The callers swap vehicles one second in, under the fade.
		Invoke("end_fading",2f);
	}
	
	void end_fading()
	{
		FADE.SetActive(false);
		GameManager.Instance.FadeProcess=false;
	}
	
	public void All_level_cam()
	{
		RCCCarCamera cam = GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>();
		cam.playerCar = MAIN_PLAYER.transform;
		cam.distance = MAIN_PLAYER.GetComponent<RCCCarCameraConfig>().distance;
		cam.height = MAIN_PLAYER.GetComponent<RCCCarCameraConfig>().height;
	}
	
	public void CAM_height(float h)
	{
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().height = h;
	}
	
	public void arrow_find(GameObject target)
	{
		Transform g = fromTruckMed_to_Ship.FindTransform(MAIN_PLAYER.transform, "ARROW__");
		if(g)
			g.gameObject.GetComponent<ArrowLookAt>().point = target;
	}
	
	public void orange_marker_changer()
	{
		orange.transform.parent = MAIN_PLAYER.transform;
		orange.transform.localPosition = Vector3.zero;
	}
	
	public void btnPause_forLevel()
	{
		GameManager.Instance.B_PAUSE=true;
		CONTROLS.SetActive(false);
		GetComponent<timeManager>().pause=true;
	}
	
	public void btnResume()
	{
		GameManager.Instance.B_PAUSE=false;
		CONTROLS.SetActive(true);
		GetComponent<timeManager>().pause=false;
		Time.timeScale=1;
	}
	
	public void crane_use()
	{
		controls_4.SetActive(true);
		CONTROLS.SetActive(false);
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = GameObject.Find("Crane_Upper_Rig").transform;
	}
	
	// Both callers then give the camera to the ship through SHIP_LEVEL.
	public void crane_revert()
	{
		controls_4.SetActive(false);
		CONTROLS.SetActive(true);
	}
	
	public void l8_crane()
	{
		crane_use();
		GameObject.Find("0A").transform.FindChild("particles_to_pick").gameObject.SetActive(true);
		GameObject.Find("particles_to_pick").GetComponent<trigger_in_pink>().perform_no = 881;
	}
	
	public void SHIP_LEVEL()
	{
		MAIN_PLAYER = GameObject.Find("SHIP");
		All_level_cam();
		change_ship_steer();
	}
	
	public void change_ship_steer()
	{
		SHIP_STEER.SetActive(true);
		LAND_STEER.SetActive(false);
	}
	
	public void STR_REVERSE()
	{
		SHIP_STEER.SetActive(false);
		LAND_STEER.SetActive(true);
	}
	
	public void anim_jeep_short()
	{
		JEEP_SHORT.SetActive(true);
		Invoke("anim_off",2f);
	}
	
	public void anim_island_short()
	{
		ISLAND_SHORT.SetActive(true);
		Invoke("anim_off",2f);
	}
	
	void anim_off()
	{
		JEEP_SHORT.SetActive(false);
		ISLAND_SHORT.SetActive(false);
	}
}
