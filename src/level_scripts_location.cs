/*
 * Tracks the player through the checkpoints in gms, in order, then ends the stage according to
 * levelConditions. Start sizes the reached flags to gms, and ST0 runs 0.5 s later to pick a
 * trigger radius from the vehicle name and cache MAIN_PLAYER. Each frame, Update measures the
 * distance to gms[index]; inside the radius FINISH_short marks that checkpoint and moves on. Once
 * index passes the last checkpoint, FINISH runs once. Level 1 and the first pass of level 7 switch
 * to the medium truck after a fade. Other levels except 8 pass the level, and this object is
 * destroyed.
 */
using UnityEngine;

public class level_scripts_location : MonoBehaviour {

    /// <summary>
    /// Checkpoints in the order they must be reached; their count sets size_t and the length of
    /// bools.
    /// </summary>
    public Transform[] gms;
    int size_t;
    bool[] bools;
    int index;
    public bool WHEN_ON;
    bool check;
    float distance;
    public GameObject MAIN_PLAYER;



    public GameObject particles;
    float radius;
    bool ready;

    public void Start()
    {
        init1();
        // The 0.5 s delay lets the game controller's MAIN_PLAYER be read after Start.
        Invoke("ST0", 0.5f);
    }

    void init1()
    {
        size_t = gms.Length;
        // One reached flag per checkpoint; all start false.
        bools = new bool[size_t];
        foreach (bool loc in bools)
        {
        }
    }



  

    void ST0()
    {
        ready = false;
        check = false;
        // The trigger radius depends on the current vehicle: 4.5 for LARGE_TRUCK, 2 for JEEP, 16
        // for SHIP. Any other name leaves radius at 0, so no checkpoint can be reached.
        if (GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "LARGE_TRUCK")
        {
            radius = 4.5f;
        }
        if (GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "JEEP")
        {
            radius = 2f;
        }
        if (GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER.transform.name == "SHIP")
        {
            radius = 16f;
        }
        MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
        // Set last, so Update starts checking only after radius and MAIN_PLAYER are ready, about
        // 0.5 s after Start.
        ready = true;
    }

    void Update()
    {
        if (!check && ready)
        {
            // The else branch runs once index reaches size_t; with an empty gms it runs on the
            // first ready frame.
            if (index < size_t && !bools[index])
            {
                distance = Vector3.Distance(MAIN_PLAYER.transform.position, gms[index].transform.position);
                // Strictly below the radius: with JEEP (2) a distance of 1.9 counts and 2.0 does
                // not.
                if (distance < radius)
                {
                    FINISH_short();
                }
            }
            else
            {
                FINISH();
                // Set after FINISH, so FINISH runs only once.
                check = true;
            }
        }
    }




    void FINISH_short()
    {
        bools[index] = true;
        // Moves on to the next checkpoint; the next frame checks gms[index].
        index++;
        Animation_play();
    }

    void Animation_play()
    {
      
    }

    void DEST()
    {
        // The PartLevel marker for the current levelConditions is hidden only if found, then this
        // object is destroyed.
        if (GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")))
        {
            GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")).SetActive(false);
        }
        Destroy(gameObject);
    }


    void FINISH()
    {
        // Level 1 starts the fade now and switches to the medium truck 1 s later.
        if (PlayerPrefs.GetInt("levelConditions") == 1)
        {
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().start_fading();
            Invoke("ACTIVE_MEDIUM_TRUCK_L1", 1f);
   
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7 && !GameManager.Instance.L7_CONTINUE)
        {
            GameManager.Instance.L7_CONTINUE = true;
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().start_fading();
            // level7's script_ is turned on here, before ACTIVE_MEDIUM_TRUCK_L7 calls WHEN_I_SAY
            // on its level_22.
            GameObject.Find("level7").transform.FindChild("script_").gameObject.SetActive(true);
            Invoke("DISS1", 1f);
           
            Invoke("ACTIVE_MEDIUM_TRUCK_L7", 1f);
        }
        else if (PlayerPrefs.GetInt("levelConditions") != 8)
        {
            GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();
            // DEST runs 0.1 s after LEVEL_PASSED.
            Invoke("DEST", 0.1f);
        }
    }



    void DISS()
    {
        if (GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")))
        {
            GameObject.Find("PartLevel" + PlayerPrefs.GetInt("levelConditions")).SetActive(false);
        }
        gameObject.SetActive(false);

    }

    void DISS1()
    {

        gameObject.SetActive(false);

    }

    void ACTIVE_MEDIUM_TRUCK_L7()
    {

        // The large truck is parked far above the scene and frozen instead of destroyed, unlike
        // ACTIVE_MEDIUM_TRUCK_L1, which destroys it.
        GameObject.Find("LARGE_TRUCK").transform.position = Vector3.up * 1000;
        GameObject.Find("LARGE_TRUCK").GetComponent<Rigidbody>().isKinematic = true;

        // Moves the parked truck model onto the pose of Model_Truck_around_factory.
        GameObject.Find("Model_Truck Parked").transform.position = GameObject.Find("Model_Truck_around_factory").transform.position;
        GameObject.Find("Model_Truck Parked").transform.rotation = GameObject.Find("Model_Truck_around_factory").transform.rotation;
        MAIN_PLAYER = GameObject.Find("MEDIUM_TRUCK");
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;
        // All_level_cam is called after MAIN_PLAYER is set to the medium truck.
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().All_level_cam();

        GameObject.Find("level7").transform.FindChild("script_").gameObject.GetComponent<level_22>().WHEN_I_SAY();

     


        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();




    }


    void ACTIVE_MEDIUM_TRUCK_L1()
    {


        // Turned on before WHEN_I_SAY is called on its level_22 below.
        GameObject.Find("level1").transform.FindChild("script_").gameObject.SetActive(true);

        MAIN_PLAYER = GameObject.Find("MEDIUM_TRUCK");
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER = MAIN_PLAYER;
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().All_level_cam();

        // Destroys the large truck, unlike the level 7 path, and hides this object 0.1 s later
        // through DISS1.
        Destroy(GameObject.Find("LARGE_TRUCK"));
        Invoke("DISS1", 0.1f);

        GameObject.Find("Model_Truck Parked").transform.position = GameObject.Find("Model_Truck_around_factory").transform.position;
        GameObject.Find("Model_Truck Parked").transform.rotation = GameObject.Find("Model_Truck_around_factory").transform.rotation;

        GameObject.Find("level1").transform.FindChild("script_").gameObject.GetComponent<level_22>().WHEN_I_SAY();





        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().STR_REVERSE();




    }
}
