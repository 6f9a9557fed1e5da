/*
 * Has the player drive up to three dummy vehicles in turn, marked by the particle object thePart.
 * Each arrival within 2.1 units freezes the player, shows the dummy with the camera on it and
 * resets the player to its start pose. After 2.6 s, timeFunc moves the marker to the next dummy
 * and hands control back. The third arrival passes the level.
 */
using UnityEngine;

public class level_2 : MonoBehaviour {

	int index=0;
	float distance;
	public GameObject[] dummy = new GameObject[3];
	bool[] barb = new bool[3];
	
	Vector3 positionINIT;
	Quaternion rotationINIT;
	
	public GameObject MAIN_PLAYER;
	
	void Start ()
	{
		MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
		GameObject.Find("ARROW__").GetComponent<ArrowLookAt>().point = dummy[0];
		
		positionINIT = MAIN_PLAYER.transform.position;
		rotationINIT = MAIN_PLAYER.transform.rotation;
		
		init_level ();
	}
	
	void init_level()
	{
		dummy[0].SetActive(false);
		dummy[1].SetActive(false);
		dummy[2].SetActive(false);

		// The marker sits 2 units below the dummy, e.g. a dummy at (10, 3, 5) puts it at (10, 1,
		// 5).
		GameObject.Find("thePart").transform.position = new Vector3(dummy[index].transform.position.x,dummy[index].transform.position.y-2.0f,dummy[index].transform.position.z);

	}
	
	void Update ()
	{
		if(index<3)
		{
			distance = Vector3.Distance (MAIN_PLAYER.transform.position, dummy[index].transform.position);
			
			if(!barb[index] && distance <2.1f)
			{
				
				
				barb[index] = true;
				
				MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=true;
				
				GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = dummy[index].transform;
				
				
				MAIN_PLAYER.transform.position = positionINIT;
				MAIN_PLAYER.transform.rotation = rotationINIT;
				
				dummy[index].SetActive(true);
				
				index++;
				
				// index reaches 3 only after the third dummy, so timeFunc is never scheduled with
				// index out of range.
				if(index == 3)
				{
					GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();
					
				}
				else
				{
					Invoke("timeFunc",2.6f);
					
				}
				
				GameObject.Find("thePart").GetComponent<ParticleSystem>().Stop();
				
				
			}
			
		}
	}
	
	void timeFunc()
	{
		GameObject.Find("thePart").transform.position = new Vector3(dummy[index].transform.position.x,dummy[index].transform.position.y-2.0f,dummy[index].transform.position.z);
		GameObject.Find("thePart").GetComponent<ParticleSystem>().Play();
		MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic=false;
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = MAIN_PLAYER.transform;
			
	}
}
