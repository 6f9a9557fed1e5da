/*
 * Switches the camera around tunnels: entering a tunnel-tagged trigger calls CAM_height(2) on the
 * GamePlayScript of 0_GAME_CONTROLLER, and leaving one calls All_level_cam.
 */
using UnityEngine;

public class tunnel_script : MonoBehaviour {
    bool once;
	// Use this for initialization
	void Start () {
        
    }
    
    void OnTriggerEnter(Collider other) {
        if (other.transform.tag == "tunnel")
        {

            print(other.GetType());
            print("tim");
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().CAM_height(2);
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.transform.tag == "tunnel")
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().All_level_cam();
    }
}
