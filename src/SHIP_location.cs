/*
 * Leads the player through the waypoints in gms one at a time, with particles marking the current
 * one. WHEN_I_SAY places the marker and schedules ST0, which picks a reach radius from the
 * vehicle's name and sets ready. Update then measures the distance to gms[index] each frame.
 * Reaching a waypoint advances index and the marker. Reaching the last one either starts a fade on
 * level 9 or passes the level and destroys this object. The ACTIVE_MEDIUM_TRUCK methods hand
 * control to MEDIUM_TRUCK and start the level_22 script of level 7 or level 1.
 */
using UnityEngine;

public class SHIP_location : MonoBehaviour {
	
	int index=0;
	float distance;
	
	public Transform[] gms;
	int size_t;
	bool[] bools;
	
	public bool WHEN_ON;
	
	bool check;
	
	public GameObject MAIN_PLAYER;
	public GameObject particles;
	
	float radius;
	bool ready=false;
	
	
	public void Start ()
	{
		if(particles)
		particles.SetActive(true);
		
		init1();
		
		MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
		
		if(WHEN_ON)
			WHEN_I_SAY();
		
		shader1 ();
	}
	void shader1()
	{
	}
	void init1()
	{
		size_t =gms.Length;
		
		bools = new bool[size_t];
				
		foreach(bool x0 in bools)
		{
			print(1);
		}
	  
	  	bools.Initialize();
	}
	public void WHEN_I_SAY()
	{
		Invoke("ST0",0.5f);
		
		// The marker moves at once, but Update waits for ST0, 0.5 s later, to set ready.
		initializer_every_start();
	}
	
	void initializer_every_start()
	{
		particles.transform.position = gms[index].transform.position;
	}
	
	void ST0()
	{
		ready=false;
		
		check = false;
		
		if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "LARGE_TRUCK")
			radius =4.5f;
		if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "JEEP")
			radius =2;
		if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "SHIP")
			radius =16;
		
		MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
		
		ready=true;
		
	}
	
	
	void Update ()
	{
		if(!check && ready && index<size_t)
		{
			distance = Vector3.Distance (MAIN_PLAYER.transform.position, gms[index].transform.position);
			
			if(distance <radius)
			{
				// Example: with three waypoints, reaching index 0 and 1 calls FINISH_short and
				// reaching index 2 calls FINISH.
				if(index+1==size_t)
				{
					print("LAST POINT");
					FINISH();
					
				}
				else
				{
					print("not     "+index+"   "+size_t);
					
					FINISH_short();
				}
				
				
			}
		}
	}
	
	void FINISH_short()
	{
		// index is advanced before initializer_every_start so the marker moves to the next
		// waypoint; it never runs past the end because the last waypoint goes to FINISH instead.
		bools[index]=true;
		
		index++;
		
		initializer_every_start();
		Animation_play();
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().anim_jeep_short();
  	}
	
	void Animation_play()
	{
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
		check =true;
		
		// On level 9 only a fade starts; particles, the map and this object stay, and check keeps
		// Update idle.
		if(PlayerPrefs.GetInt("levelConditions")==9)
		{
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().start_fading();
		}
		else
		{
			Destroy(particles);
			GameObject.Find("KGFMapSystem").SetActive(false);
			
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();
			
			Invoke("DEST",0.1f);
				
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
		// LARGE_TRUCK is parked 1000 units up and made kinematic rather than destroyed, whereas
		// the level 1 version destroys it.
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
		
		Destroy(GameObject.Find("LARGE_TRUCK"));
		// Deactivation happens 0.1 s later, after the rest of this method has run.
		Invoke("DISS1",0.1f);
		
		
		
		GameObject.Find("Model_Truck Parked").transform.position = GameObject.Find("Model_Truck_around_factory").transform.position;
		GameObject.Find("Model_Truck Parked").transform.rotation = GameObject.Find("Model_Truck_around_factory").transform.rotation;
		
		
		
		GameObject.Find("level1").transform.FindChild("script_").gameObject.GetComponent<level_22>().WHEN_I_SAY();
		
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();
		
	}
}
