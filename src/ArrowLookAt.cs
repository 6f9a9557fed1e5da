using UnityEngine;

/// <summary>
/// The arrow over a vehicle: each frame it turns to face point.
/// </summary>
public class ArrowLookAt : MonoBehaviour {

	public GameObject point;
	
	void Update ()
	{
		if(point)
			transform.LookAt(point.transform);
	}
}
