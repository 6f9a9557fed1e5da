using UnityEngine;

/// <summary>
/// Decides what a contact means. Its methods use nothing of their own object, so trigger_script can
/// build one with new.
/// </summary>
public class dec : MonoBehaviour {

	/// <summary>
	/// The ship crashes on anything but a tunnel or water; a land vehicle drowns in water.
	/// </summary>
	public void toDO(string name, string tag, GameObject self)
	{
		if(self.name == "SHIP")
		{
			if(tag != "tunnel" && tag != "water")
				ship_crash(name, tag, self);
		}
		else if(tag == "water")
			DROWN_LAND_VEHICLE(name, tag, self);
		else
			print(self.name + " touched " + name + "  tag : " + tag);
	}
	
	public void ship_crash(string name, string tag, GameObject self)
	{
		print("ship crashed on " + name);
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().endFunc();
	}
	
	public void DROWN_LAND_VEHICLE(string name, string tag, GameObject self)
	{
		print(self.name + " drowned in " + name);
		GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().endFunc();
	}
}
