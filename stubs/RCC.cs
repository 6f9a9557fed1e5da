// Stand-in for the Realistic Car Controller plug-in (vehicle physics), written from its callers:
// there is no vehicle physics; the host moves the vehicles, and the camera follows one.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool canControl = true;
}

public class RCCCarCameraConfig : MonoBehaviour
{
	public float distance, height;
}

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
	public float distance, height;

	/// <summary>
	/// Stands distance behind and height above the car.
	/// </summary>
	void Update()
	{
		if (playerCar)
			transform.position = playerCar.position - playerCar.rotation * Vector3.forward * distance + Vector3.up * height;
	}
}
