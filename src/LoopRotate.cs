/*
 * Spins this object about its y axis for as long as it exists, using one looping linear iTween
 * rotation started in Start.
 */
using UnityEngine;

public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.transform.Rotate(new Vector3(0, 0, 0));
					// -1080 degrees is three full turns, so each restart of the loop begins where
					// the last pass ended and the spin looks seamless.
					iTween.RotateTo(gameObject,iTween.Hash(
            	                                                                                              "y", -1080f,  
                                                                                                          "loopType", iTween.LoopType.loop ,
																										  "speed" ,95f,
																				                            "easeType",iTween.EaseType.linear));
		
	}
	 
	
	// Update is called once per frame
	void Update () {
		
	}
}
