/*
 * Runs a delivery level in which "MEDIUM_TRUCK" is placed at each dummy_inTruck spot in turn and
 * must reach the matching dummy target. WHEN_I_SAY sets up the scene, places the truck and hides
 * every target. Update then watches the distance to the current target; on arrival it reveals that
 * target, advances index, and either moves the truck to the next spot or calls FINISH. index, barb
 * and WHEN hold progress, and dummy, dummy_inTruck and barb need at least total_vehicles entries.
 * With levelConditions 8, FINISH hands over to level_ship_start instead of reporting a pass.
 */
using UnityEngine;

public class fromTruckMed_to_Ship : MonoBehaviour
{
	public bool WHEN_ON;
	int index;
	float distance;
	public GameObject[] dummy, dummy_inTruck;
	public bool[] barb;
	public int total_vehicles;
	Vector3 positionINIT;
	Quaternion rotationINIT;
	public GameObject MAIN_PLAYER;
	bool WHEN;

	void Start ()
	{
		if (WHEN_ON)
		{
			WHEN_I_SAY();
		}
	}
	
	void settings_init()
	{
		GameObject.Find("Model_Truck Parked").transform.position = GameObject.Find("Model_Truck Parked DOCK").transform.position;
		GameObject.Find("Model_Truck Parked").transform.rotation = GameObject.Find("Model_Truck Parked DOCK").transform.rotation;

		MAIN_PLAYER = GameObject.Find("MEDIUM_TRUCK");

		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;

		// Kept kinematic while it is moved into place; restore_kinematic releases it 1.1 s later.
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;

		for (int i = 1; i < 4; i++)
		{
			if (GameObject.Find("-mesht" + i))
			{
				GameObject.Find("-mesht" + i).AddComponent<MeshCollider>();
				GameObject.Find("-mesht" + i).tag = "roads";
			}
		}

	}
	
	void START_GAME()
	{
		Vector3 pos = dummy_inTruck[index].transform.position;
		Vector3 rot = dummy_inTruck[index].transform.rotation.eulerAngles;
		// The start marker is destroyed, so each spot is used once.
		Destroy(dummy_inTruck[index]);
		
		pos.y += 0.2f;
		MAIN_PLAYER.transform.position = pos;
		// Turning 180° about y makes the truck face away from the marker's heading, and zeroing z
		// removes roll; a marker at y 30 gives the truck y -150.
		rot.y -= 180f;
		rot.z = 0f;

		MAIN_PLAYER.transform.rotation = Quaternion.Euler(rot);
        Debug.Log(rot);
		arrow_find(dummy[index]);
	}
	public void arrow_find(GameObject target)
	{
		Transform g = FindTransform(MAIN_PLAYER.transform, "ARROW__");
		if (g)
		{
			g.gameObject.GetComponent<ArrowLookAt>().point = target;
		}
	}
	
	/// <summary>
	/// Depth-first search that returns the first transform, the parent included, whose name matches
	/// exactly, or null.
	/// </summary>
	public static Transform FindTransform(Transform parent, string name)
	{
		if (parent.name.Equals(name))
		{
			return parent;
		}
		foreach (Transform t in parent)
		{
			Transform tr = FindTransform(t, name);
			if (tr != null)
			{
				return tr;
			}
		}
		return null;
	}
	public void WHEN_I_SAY()
	{
		level();
		arrow_find(dummy[index]);
		
		// settings_init assigns MAIN_PLAYER before START_GAME moves it.
		settings_init();
		START_GAME();
		init_level();
		WHEN = true;
		Invoke("restore_kinematic", 1.1f);
	}
	void restore_kinematic()
	{
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = false;
	}
	
	void level()
	{
	}
	void init_level()
	{
		for (int i = 0; i < total_vehicles; i++)
		{
			dummy[i].SetActive(false);
		}
		// Puts "thePart" 2 units below the current target.
		GameObject.Find("thePart").transform.position = new Vector3(dummy[index].transform.position.x, dummy[index].transform.position.y  -2f, dummy[index].transform.position.z);
	}
	
	void Update ()
	{
		if (index < total_vehicles && WHEN)
		{
			distance = Vector3.Distance(MAIN_PLAYER.transform.position, dummy[index].transform.position);
			
			// barb makes each target count once; 2.25 units is the arrival radius.
			if (!barb[index] && distance < 2.25f)
			{
				barb[index] = true;

				// The truck stays frozen and the camera shows the revealed target until timeFunc
				// restores both 2.6 s later.
				MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
				GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = dummy[index].transform;
				dummy[index].SetActive(true);
				index++;
				// index has already advanced, so equality means the last target was just reached.
				if (index == total_vehicles)
				{
					FINISH();
				}
				else
				{
					Invoke("timeFunc", 2.6f);
					START_GAME();
				}
				GameObject.Find("thePart1").GetComponent<ParticleSystem>().Stop();
			}
		}
	}
	
	void timeFunc()
	{
		GameObject.Find("thePart").transform.position = new Vector3(dummy[index].transform.position.x, dummy[index].transform.position.y -2f, dummy[index].transform.position.z);
		GameObject.Find("thePart1").GetComponent<ParticleSystem>().Play();
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = false;
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = MAIN_PLAYER.transform;
	}
	
	void FINISH()
	{
		// levelConditions is the level chosen on the select screen.
		if (PlayerPrefs.GetInt("levelConditions") == 8)
		{
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().start_fading();
			Invoke("ACTIVE_SHIP", 1f);
		}
		else
		{
			GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();
			WHEN = false;
			Destroy(MAIN_PLAYER);
		}
	}
	
	void dest()
	{
		Destroy(gameObject);
	}
	void ACTIVE_SHIP()
	{
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
		MAIN_PLAYER.transform.position = Vector3.up*1000;
		Invoke("dest", .1f);
		GameObject.Find("level8").transform.FindChild("script_2").gameObject.GetComponent<level_ship_start>().whenISAYfunction();
	}
}
