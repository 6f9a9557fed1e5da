/*
 * Waits for the player vehicle to come within a radius of this object, then ends the current stage
 * according to the saved levelConditions value. ST0, run 0.5 s after Start, picks the radius from
 * the vehicle's name. The first arrival freezes the player and calls FINISH. Level 1 and the first
 * arrival on level 7 swap the player to MEDIUM_TRUCK and start a level_22 script. On level 8
 * nothing further happens, and every other level passes and destroys this object.
 */
using UnityEngine;

public class end_POINT_L : MonoBehaviour {
	
	bool check;
	float distance;
	public GameObject MAIN_PLAYER;
	public GameObject particles;
	
	float radius;
	bool ready=false;
	
	
	/// <summary>
	/// Public so level_22 can call it again after switching back to LARGE_TRUCK; each call
	/// reschedules ST0, which clears check and rereads MAIN_PLAYER.
	/// </summary>
	public void Start ()
	{
		// Delay lets the controller's MAIN_PLAYER be settled before it is read. ready keeps Update
		// idle until ST0 has run.
		Invoke("ST0",0.5f);
	}
	
	void ST0()
	{
		ready=false;
		
		check = false;
		
		if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "LARGE_TRUCK")
			radius =4.5f;
		// Here the 2 radius applies to MEDIUM_TRUCK; any other name leaves radius unchanged, 0
		// before any match, so nothing is detected.
		if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "MEDIUM_TRUCK")
			radius =2;
		if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "SHIP")
			radius =16;
		
		MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
		
		ready=true;
		
	}
	
	void Update ()
	{
		if(!check && ready)
		{
			distance = Vector3.Distance (MAIN_PLAYER.transform.position, gameObject.transform.position);
			
			if(distance <radius)
			{
				// check is set before FINISH so the stage ends once even though the player stays
				// in range.
				check =true;
				MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
				FINISH();
			}
		}
	}
	
	void DEST()
	{
		
		if(GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")))
		{
			GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")).SetActive(false);
		}
		
		Destroy(this.gameObject);
			
	}
	
	void FINISH()
	{
		if(PlayerPrefs.GetInt("levelConditions")==1)
		{
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().start_fading();
			
			Invoke("ACTIVE_MEDIUM_TRUCK_L1",1.0f);
		}
		else if(PlayerPrefs.GetInt("levelConditions")==7 && GameManager.Instance.L7_CONTINUE==false)
		{
			// Setting the flag makes the next arrival on level 7, after level_22 has switched back
			// to LARGE_TRUCK, fall through to the last branch and pass the level.
			GameManager.Instance.L7_CONTINUE=true;
			
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().start_fading();
			
			GameObject.Find("level7").transform.FindChild("script_").gameObject.SetActive(true);
			
			// Both are invoked at the same moment; ACTIVE_MEDIUM_TRUCK_L7 still runs on the
			// deactivated object because Invoke does not depend on the object being active.
			Invoke("DISS1",1.0f);
			Invoke("ACTIVE_MEDIUM_TRUCK_L7",1.0f);
			
		}
		else
		{
			// On level 8 nothing more happens here: the player stays kinematic and this object
			// remains.
			if(PlayerPrefs.GetInt("levelConditions")!=8)
			{
				GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();
				
			
			Invoke("DEST",0.1f);
			}
		}
		
	}
	
	void DISS()
	{
		if(GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")))
		{
			GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")).SetActive(false);
		}
		
		this.gameObject.SetActive(false);
	}
	
	void DISS1()
	{
		this.gameObject.SetActive(false);
	}
	
	void ACTIVE_MEDIUM_TRUCK_L7()
	{
		GameObject.Find("LARGE_TRUCK").transform.position = Vector3.up*1000.0f;
		
		GameObject.Find("LARGE_TRUCK").GetComponent<Rigidbody>().isKinematic=true;
		
		GameObject.Find("Model_Truck Parked").transform.position = GameObject.Find("Model_Truck_around_factory").transform.position;
		GameObject.Find("Model_Truck Parked").transform.rotation = GameObject.Find("Model_Truck_around_factory").transform.rotation;
		
		
		MAIN_PLAYER = GameObject.Find("MEDIUM_TRUCK");
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().All_level_cam();
		
		GameObject.Find("level7").transform.FindChild("script_").gameObject.GetComponent<level_22>().WHEN_I_SAY();
		
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();
		
	}
	
	void ACTIVE_MEDIUM_TRUCK_L1()
	{
		GameObject.Find("level1").transform.FindChild("script_").gameObject.SetActive(true);
		
		MAIN_PLAYER = GameObject.Find("MEDIUM_TRUCK");
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().All_level_cam();
		
		// LARGE_TRUCK is destroyed here, while the level 7 path keeps it parked above the scene.
		Destroy(GameObject.Find("LARGE_TRUCK"));
		Invoke("DISS1",0.1f);
		
		GameObject.Find("Model_Truck Parked").transform.position = GameObject.Find("Model_Truck_around_factory").transform.position;
		GameObject.Find("Model_Truck Parked").transform.rotation = GameObject.Find("Model_Truck_around_factory").transform.rotation;
		
		
		
		GameObject.Find("level1").transform.FindChild("script_").gameObject.GetComponent<level_22>().WHEN_I_SAY();
		
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();
		
		
	}
}
