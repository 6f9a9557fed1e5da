/*
 * Guides the player to a series of points and keeps a movable island beside whichever of three
 * fixed islands the player is nearest. Start caches the island positions, then places the island
 * and the PartIsland_main marker from the goto_island flags. When WHEN_ON is set, it also
 * schedules ST0, which picks a reach radius and sets ready. Update then tests the player's
 * distance to particles each frame and runs MOVE_CHECK every 333rd frame. Each reached point
 * clears one goto flag and moves the marker, and the final point passes the level and destroys
 * this object.
 */
using UnityEngine;

public class SHIP_islands : MonoBehaviour {
	
	private Vector3 temp1 = new Vector3();
	
	public Vector3 POS_island_1;
	public Vector3 POS_island_2;
	public Vector3 POS_island_3;
	
	float distance_i1;
	float distance_i2;
	float distance_i3;
	
	
	public bool goto_island_0;
	public bool goto_island_1;
	public bool goto_island_2;
	public bool goto_island_3;
	
	/// <summary>
	/// One flag per island; a false flag marks the island MOVEABLE_ISLAND was last placed at, so
	/// MOVE_CHECK moves it only when the nearest island changes.
	/// </summary>
	bool M_1 = true;
	bool M_2 = true;
	bool M_3 = true;
	
	
	
	
	public Transform[] gms;//add locations of ship
	int size_t;
	bool[] bools;
	
	int index=0;
	
	public bool WHEN_ON;
	
	bool check;
	
	float distance;
	
	public GameObject MAIN_PLAYER;
	public GameObject particles;
	
	float radius;
	
	bool ready=false;
	
	
	public int max_locates;
	
	int counter_M=0;
	
	public void Start ()
	{
		if(particles)
		particles.SetActive(true);
		
		//AUTO SET & LOC
		
		POS_island_1 = GameObject.Find("isl1").transform.position;
		POS_island_2 = GameObject.Find("isl2").transform.position;
		POS_island_3 = GameObject.Find("isl3").transform.position;
		
		init1();
		
		MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
		
		// Without WHEN_ON, ready stays false and Update does nothing until the public WHEN_I_SAY
		// is called.
		if(WHEN_ON)
			WHEN_I_SAY();
		
		init_pos_island();
	}
	
	/// <summary>
	/// The first set flag in order 0 to 3 wins; for islands 1 to 3 the movable island is also
	/// dropped to that island's x and z at height 0, e.g. isl2 at (40, 5, -12) puts it at (40, 0,
	/// -12).
	/// </summary>
	void init_pos_island()
	{
		if(goto_island_0)
		{
			//switch to island 0
			moveToTarget(0);
		}
		if(!goto_island_0 && goto_island_1)
		{
			//switch to island 1
			temp1 = GameObject.Find("isl1").transform.position;
			
			GameObject.Find("MOVEABLE_ISLAND").transform.position = new Vector3(temp1.x,0,temp1.z);
			
			moveToTarget(1);
		}
		if(!goto_island_0 && !goto_island_1 && goto_island_2)
		{
			//switch to island 2
			temp1 = GameObject.Find("isl2").transform.position;
			
			GameObject.Find("MOVEABLE_ISLAND").transform.position = new Vector3(temp1.x,0,temp1.z);
			
			moveToTarget(2);
			
		}
		
		if(!goto_island_0 && !goto_island_1 && !goto_island_2 && goto_island_3)
		{
			//switch to island 3
			temp1 = GameObject.Find("isl3").transform.position;
			
			GameObject.Find("MOVEABLE_ISLAND").transform.position = new Vector3(temp1.x,0,temp1.z);
			
			moveToTarget(3);
		}
		
	}
	
	void moveToTarget(int ix)
	{
		
		GameObject.Find("PartIsland_main").transform.position = GameObject.Find("PartIsland_"+ix).transform.position;
		
	}
	
	void xxx()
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
	}
	
	void initializer_every_start()
	{
		particles.transform.position = gms[index].transform.position;
	}
	
	void ST0()
	{
		ready=false;
		
		check = false;
		
		// A name other than these three leaves radius unchanged, 0 before any match, so Update can
		// never register a point.
		if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "LARGE_TRUCK")
			radius =4.5f;
		if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "JEEP")
			radius =2;
		if(GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "SHIP")
			radius =16;
		
		MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
		
		ready=true;
		
	}
	
	/// <summary>
	/// Clears only the first set flag in order 0 to 3, then change_pos_island moves the marker to
	/// the next set one; e.g. with flags 1 and 3 set, flag 1 is cleared and the marker goes to
	/// PartIsland_3.
	/// </summary>
	void uncheck()
	{
		bool none_cleared = true;
		
		if(goto_island_0 && none_cleared)
		{
			none_cleared = false;
			
			goto_island_0 = false;
		}
		else if(goto_island_1 && none_cleared)
		{
			none_cleared = false;
			
			goto_island_1 = false;
		}
		else if(goto_island_2 && none_cleared)
		{
			none_cleared = false;
			
			goto_island_2 = false;
		}
		else if(goto_island_3 && none_cleared)
		{
			none_cleared = false;
			
			goto_island_3 = false;
		}
		//change the pos of island
		
		change_pos_island();
	}
	
	
	void Update ()
	{
		
		counter_M++;
		
		// Runs on frames 333, 666, 999 and so on, and only once ST0 has set ready.
		if(counter_M%333==0 && ready)
		MOVE_CHECK();
		
		if(!check && ready && index<max_locates)
		{
			distance = Vector3.Distance (MAIN_PLAYER.transform.position, particles.transform.position);
			
			if(distance <radius)
			{
				// Example: with max_locates 3, hits at index 0 and 1 call FINISH_short and the hit
				// at index 2 calls FINISH.
				if(index+1==max_locates)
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
		index++;
		uncheck();
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().anim_island_short();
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
		// check is set first so Update stops testing; DEST runs 0.1 s later to hide this level's
		// PartLevel object and destroy this one.
		check =true;
		
		Destroy(particles);
		
		GameObject.Find("KGFMapSystem").SetActive(false);
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();
			
		Invoke("DEST",0.1f);
		
		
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
	
	void MOVE_CHECK()
	{
		print("move func ====================");
		
		distance_i1 = Vector3.Distance(MAIN_PLAYER.transform.position,POS_island_1);
		distance_i2 = Vector3.Distance(MAIN_PLAYER.transform.position,POS_island_2);
		distance_i3 = Vector3.Distance(MAIN_PLAYER.transform.position,POS_island_3);
		
		
		// Strict comparisons mean nothing moves when two islands are equally near; the M flags
		// stop the same nearest island from triggering the move again.
		if(distance_i1 < distance_i2 &&  distance_i1 < distance_i3 && M_1)
		{
			M_1 = false;
			M_2 = true;
			M_3 = true;
			temp1 = POS_island_1;  
			GameObject.Find("MOVEABLE_ISLAND").transform.position = new Vector3(temp1.x,0,temp1.z);
			print("moved");
		}
		if(distance_i2 < distance_i1 &&  distance_i2 < distance_i3 && M_2)
		{
			M_2 = false;
			M_1 = true;
			M_3 = true;
			temp1 = POS_island_2;
			GameObject.Find("MOVEABLE_ISLAND").transform.position = new Vector3(temp1.x,0,temp1.z);
			print("moved");
		}
		if(distance_i3 < distance_i1 &&  distance_i3 < distance_i2 && M_3)
		{
			M_1 = true;
			M_2 = true;
			M_3 = false;
			
			temp1 = POS_island_3;
			GameObject.Find("MOVEABLE_ISLAND").transform.position = new Vector3(temp1.x,0,temp1.z);
			print("moved");
		}
		
	}
	
	
	void change_pos_island()
	{
		if(goto_island_0)
		{
			//switch to island 0
			moveToTarget(0);
		}
		if(!goto_island_0 && goto_island_1)
		{
			//switch to island 1
			moveToTarget(1);
		}
		if(!goto_island_0 && !goto_island_1 && goto_island_2)
		{
			//switch to island 2
			moveToTarget(2);
			
		}
		
		if(!goto_island_0 && !goto_island_1 && !goto_island_2 && goto_island_3)
		{
			//switch to island 3
			moveToTarget(3);
		}
	}
	
	
}
