/*
 * Detects a ship crash or a land vehicle drowning from trigger contacts, reports each once through
 * a new dec instance, and freezes the game one second after a drowning.
 */
using UnityEngine;

public class trigger_script : MonoBehaviour {
    /// <summary>
    /// One-shot guard shared by both checks. It is never reset, so this object reports at most one
    /// event.
    /// </summary>
    bool once;
	// Use this for initialization
	void Start () {
        
	}

    void OnTriggerExit(Collider other) {
    }

    void OnTriggerEnter(Collider other) {
        // Tunnel and water contacts never count as crashes, and only an object named ship crash
        // reports them.
        if (other.transform.tag != "tunnel" && other.transform.tag != "water")
            if (transform.name == "ship crash")
            {
                if (!once)
                {
                    print("Hitted : " + transform.name);
                    print("by TRI ship : " + other.transform.name);
                    once = true;
                    new dec().ship_crash(other.gameObject.name, other.gameObject.tag, gameObject);
                }
            }

        if (other.transform.tag == "water")
        {
            if (transform.name == "drown col")
            {
                print("OT GM   " + gameObject.name);
                // Runs on every water contact, before the guard, and turns the vehicle's box
                // collider into a trigger.
                other.transform.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                if (!once)
                {
                    print(other.transform.name);
                    once = true;
                    new dec().DROWN_LAND_VEHICLE(other.gameObject.name, other.gameObject.tag, gameObject);
                    GameObject.Find("Textdr").GetComponent<tk2dSprite>().spriteId = 0;
                    // STOP_TIME runs one second later.
                    Invoke("STOP_TIME", 1);
                    
                }
            }
        }
        
            }

    void STOP_TIME() {
        Time.timeScale = 0;
        AudioListener.pause = true;
    }

	// Update is called once per frame
	void Update () {
    }
}
