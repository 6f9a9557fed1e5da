/*
 * Runs the ship stage. whenISAYfunction makes "SHIP" the controlled vehicle, gives it one of two
 * fixed poses chosen by part1_ or part2_, and points the arrow at particles. Once the ship comes
 * within 24 units of particles, Update starts a fade, and KINE runs one second later. KINE parks
 * the ship, gives control back to "MEDIUM_TRUCK", moves "SHIP_DM" to the object matching the part
 * and places the truck. DEST then starts the level_22 script on SCRI and destroys this object.
 */
using UnityEngine;

public class level_ship_start : MonoBehaviour
{
	bool check;
	float distance; 
	GameObject MAIN_PLAYER;
	public GameObject particles;
	public GameObject SCRI;
	public bool when, part1_, part2_;
	/// <summary>
	/// ready stays false until whenISAYfunction has run, so Update never reads MAIN_PLAYER before it
	/// is set.
	/// </summary>
	bool ready;
	void Start ()
	{
		if (when)
		{
			whenISAYfunction();
		}
	}
	
	public void whenISAYfunction()
	{
		MAIN_PLAYER = GameObject.Find("SHIP");
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().All_level_cam();
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = false;

		// STR_REVERSE is called here on entry and again in DEST on leaving.
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();
		if (part1_)
		{
		MAIN_PLAYER.transform.localPosition = new Vector3(-263.6825f, 0.5535802f, -1490.288f);
		MAIN_PLAYER.transform.localRotation = Quaternion.Euler(359.4674f, 205.601f, 4.351766e-05f);
		}
		if (part2_)
		{
		// If both flags are set, this pose wins because it is applied last.
		MAIN_PLAYER.transform.localPosition = new Vector3(150.0008f, 0.5538124f, -1835.2f);
		MAIN_PLAYER.transform.localRotation = Quaternion.Euler(359.4672f, 14.59993f, 6.396908e-05f);
		}
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().arrow_find(particles);

		// Moves "SHIP_DM" 1000 units up, out of the way while the drivable ship is in use.
		GameObject.Find("SHIP_DM").transform.position = Vector3.up * 1000;
		
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().change_ship_steer();
		ready = true;
	}
	
	void Update ()
	{
		if (!check && ready)
		{
			distance = Vector3.Distance(MAIN_PLAYER.transform.position, particles.transform.position);
			if (distance < 24)
			{
				GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().start_fading();
				Destroy(particles);
				// check makes this trigger only once.
				check = true;
				Invoke("KINE", 1);
				// Hides the object named after the chosen level, such as "PartLevel8" when
				// levelConditions is 8, if it exists and is active.
				if (GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")))
				{
					GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")).SetActive(false);
				}
			}
		}
	}
	
	void playa_pos_in_ship()
	{
		MAIN_PLAYER.transform.position = GameObject.Find("MEDIUM_TRUCK_CITY").transform.position;
		MAIN_PLAYER.transform.rotation = GameObject.Find("MEDIUM_TRUCK_CITY").transform.rotation;
	}
	
	void KINE()
	{
		GameObject.Find("SHIP").GetComponent<Rigidbody>().isKinematic = true;
		GameObject.Find("SHIP").transform.position = Vector3.up * 1000;
		
		MAIN_PLAYER = GameObject.Find("MEDIUM_TRUCK");
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;

		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = MAIN_PLAYER.transform;
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().distance = MAIN_PLAYER.GetComponent<RCCCarCameraConfig>().distance;
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().height = MAIN_PLAYER.GetComponent<RCCCarCameraConfig>().height;

		// Here part1_ takes precedence over part2_ because of the else.
		if (part1_)
		{
			GameObject.Find("SHIP_DM").transform.position = GameObject.Find("SHIP_ISLAND").transform.position;
			GameObject.Find("SHIP_DM").transform.rotation = GameObject.Find("SHIP_ISLAND").transform.rotation;
		}
		else
		if (part2_)
		{
			GameObject.Find("SHIP_DM").transform.position = GameObject.Find("CITY_SHIP_D").transform.position;
			GameObject.Find("SHIP_DM").transform.rotation = GameObject.Find("CITY_SHIP_D").transform.rotation;
		}
		
		// The truck is placed at 0.01 s, before DEST runs at 0.1 s.
		Invoke("playa_pos_in_ship", .01f);
		Invoke("DEST", .1f);
	}
	
	void DEST()
	{
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();
		SCRI.GetComponent<level_22>().WHEN_I_SAY();
		// Destroyed only after the hand-off to level_22.
		Destroy(gameObject);
	}
}
