/*
 * Waits for the ship to come within 24 units of the particles object, then hands control from the
 * ship to the medium truck. Start points the ship's arrow at particles, registers the ship as the
 * game controller's MAIN_PLAYER and freezes the truck. On arrival, Update destroys the ship and
 * gives the truck to the controller and the camera. Timed calls then place the truck and, about
 * 0.4 s later, DEST passes control on to SCRI's level_22.
 */
using UnityEngine;

public class level_6 : MonoBehaviour {


    /// <summary>
    /// Set when the arrival fires, so the switch in Update runs once even though this object lives
    /// on until DEST.
    /// </summary>
    bool check;
    float distance;

    GameObject MAIN_PLAYER;

    public GameObject particles;
    public GameObject SCRI;

    void Start()
    {
        st1();
    }
    void st1()
    {
        MAIN_PLAYER = GameObject.Find("SHIP");

        GameObject.Find("SHIP").transform.FindChild("MY_VEHICLE_COMPONENTS").FindChild("ARROW__").GetComponent<ArrowLookAt>().point = particles;

        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;
        // Kinematic, so physics does not move the truck while the ship is being driven.
        GameObject.Find("MEDIUM_TRUCK").GetComponent<Rigidbody>().isKinematic = true;
    }

	void Update ()
    {
        if (!check)
        {
            distance = Vector3.Distance(MAIN_PLAYER.transform.position, particles.transform.position);
            // Strictly below 24: a distance of 23.9 triggers, 24.0 does not.
            if (distance < 24f)
            {
                check = true;
                Destroy(GameObject.Find("SHIP"));
                MAIN_PLAYER = GameObject.Find("MEDIUM_TRUCK");
                GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;
                GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = MAIN_PLAYER.transform;
                // Camera distance and height come from the truck's own RCCCarCameraConfig, so the
                // framing follows the new vehicle.
                GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().distance = MAIN_PLAYER.GetComponent<RCCCarCameraConfig>().distance;
                GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().height = MAIN_PLAYER.GetComponent<RCCCarCameraConfig>().height;
                // 5 moves SHIP_DM onto CITY_SHIP_D, 4 onto SHIP_ISLAND; any other value leaves it
                // in place.
                if (PlayerPrefs.GetInt("levelConditions") == 5)
                {
                    GameObject.Find("SHIP_DM").transform.position = GameObject.Find("CITY_SHIP_D").transform.position;
                    GameObject.Find("SHIP_DM").transform.rotation = GameObject.Find("CITY_SHIP_D").transform.rotation;
                }
                else if (PlayerPrefs.GetInt("levelConditions") == 4)
                {
                    GameObject.Find("SHIP_DM").transform.position = GameObject.Find("SHIP_ISLAND").transform.position;
                    GameObject.Find("SHIP_DM").transform.rotation = GameObject.Find("SHIP_ISLAND").transform.rotation;
                }              
                // KINE at 0.3 s queues DEST 0.1 s later, so DEST runs about 0.4 s after arrival.
                Invoke("playa_pos_in_ship", 0.01f);             
                Invoke("KINE", 0.3f);

                // The name is built from levelConditions, so 5 gives "PartLevel5"; it is hidden
                // only when found.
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
        Invoke("DEST", 0.1f);
    }   
    void DEST()
    {
        // STR_REVERSE and WHEN_I_SAY run first, then this object is destroyed.
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();
        SCRI.GetComponent<level_22>().WHEN_I_SAY();
        Destroy(gameObject);
    }   
}
