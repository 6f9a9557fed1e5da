/*
 * Runs the dummy-vehicle sequence for total_vehicles dummies with a 1.25 unit reach. It is started
 * by WHEN_I_SAY, from Start or from a script that has just made MEDIUM_TRUCK the player.
 * WHEN_I_SAY records the player's start pose, hides the dummies and calls timeFunc at once, so the
 * marker is placed and the player can drive. On finishing, level 7 switches back to LARGE_TRUCK
 * and rearms the end point. The object named script_3 on level 8 starts level_ship_start, and
 * other cases pass the level.
 */
using UnityEngine;

public class level_22 : MonoBehaviour {

	public bool On_when_i_say;
	
	int index=0;
	float distance;
	public GameObject[] dummy;
	/// <summary>
	/// barb and dummy must each hold at least total_vehicles entries, since Update indexes both
	/// with index below that count.
	/// </summary>
	public bool[] barb;
	public int total_vehicles;
	
	Vector3 positionINIT;
	Quaternion rotationINIT;
	
	public GameObject MAIN_PLAYER;
	
	/// <summary>
	/// Keeps Update idle until WHEN_I_SAY has set MAIN_PLAYER and the start pose.
	/// </summary>
	bool WHEN=false;
	
	void Start ()
	{
		if(On_when_i_say)
			WHEN_I_SAY();
	}
	
	public void WHEN_I_SAY()
	{
		level5();
		WHEN=true;
		MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().arrow_find(dummy[index]);
		
		positionINIT = MAIN_PLAYER.transform.position;
		rotationINIT = MAIN_PLAYER.transform.rotation;
		
		init_level();
		timeFunc();
	}
	
	void level5()
	{
		if(PlayerPrefs.GetInt("levelConditions")==5)
		{
			
		}
	}
	
	void init_level()
	{
		for(int i=0;i<total_vehicles;i++)
		dummy[i].SetActive(false);
		
		GameObject.Find("thePart").transform.position = new Vector3(dummy[index].transform.position.x,dummy[index].transform.position.y-2.0f,dummy[index].transform.position.z);
	}
	
	void Update ()
	{
		if(index<total_vehicles && WHEN)
		{
			distance = Vector3.Distance (MAIN_PLAYER.transform.position, dummy[index].transform.position);
			
			if(!barb[index] && distance <1.25f)
			{
				GameObject.Find("thePart1").GetComponent<ParticleSystem>().Stop();
				
				barb[index] = true;
				
				MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
				
				GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = dummy[index].transform;
				
				
				MAIN_PLAYER.transform.position = positionINIT;
				MAIN_PLAYER.transform.rotation = rotationINIT;
				
				dummy[index].SetActive(true);
				
				index++;
				
				// Example: with total_vehicles 2, the first arrival schedules timeFunc and the
				// second calls FINISH.
				if(index == total_vehicles)
				{
					FINISH();
					
					
			}
				else
				{
					Invoke("timeFunc",2.6f);
					
				}
				
				
			}
			
		}
	}
	
	void timeFunc()
	{
		GameObject.Find("thePart").transform.position = new Vector3(dummy[index].transform.position.x,dummy[index].transform.position.y-2.0f,dummy[index].transform.position.z);
		GameObject.Find("thePart1").GetComponent<ParticleSystem>().Play();
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = MAIN_PLAYER.transform;
		
	}
	
	void FINISH()
	{
		if(PlayerPrefs.GetInt("levelConditions")==7)
		{
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().start_fading();
			
			Invoke("ACTIVE_TRUCK",1.0f);
		}
		else if(PlayerPrefs.GetInt("levelConditions")==8 && transform.name=="script_3")
		{
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().start_fading();
			
			Invoke("NEXT_LAND",1.0f);
		}
		else
		{
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();
			
		}
		
	}
	
	void ACTIVE_TRUCK()
	{
		Destroy(GameObject.Find("MEDIUM_TRUCK"));
		
		MAIN_PLAYER = GameObject.Find("LARGE_TRUCK");
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().All_level_cam();
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().END_PARTICLES.SetActive(true);
		
		// Fixed local pose for the truck and fixed end marker position for the last stretch of
		// level 7.
		MAIN_PLAYER.transform.localPosition = new Vector3(137.8356f,-0.2429918f,-185.61f);
		MAIN_PLAYER.transform.localRotation = Quaternion.Euler(359.9886f,251.3492f,359.9108f);
		
		GameObject.Find("Model_Trailer_x").transform.localRotation = Quaternion.Euler(Vector3.zero);
		
		GameObject.Find("thePartEnd").transform.position = new Vector3(245f,-2.72f,-745f);
		
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().arrow_find(GameObject.Find("thePartEnd"));
		
		
		GameObject.Find("LARGE_TRUCK").GetComponent<Rigidbody>().isKinematic=false;

		
		// Calling Start again makes end_POINT_L reschedule ST0, so it reads LARGE_TRUCK as the
		// player and clears its check flag.
		GameObject.Find("thePartEnd").GetComponent<end_POINT_L>().Start();
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();
		
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().DUMMY_VEH_IN_LTRUCK.SetActive(true);
		
		// This object is destroyed 0.1 s later, after the hand-over above has finished.
		Invoke("DISS1",0.1f);
		
	}
	
	void DISS1()
	{
		Destroy(this.gameObject);
	}
	
	void NEXT_LAND()
	{
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();
		
		GameObject.Find("level8").transform.FindChild("script_4").gameObject.GetComponent<level_ship_start>().whenISAYfunction();
		
	}
}
