/*
 * Runs a three-stage sequence in which the player must reach dummy[0], dummy[1] and dummy[2] in
 * order. Start takes MAIN_PLAYER from the game controller and saves its starting pose. It may move
 * the dummies for levelConditions 5, then hides them and places the thePart particle marker under
 * the current dummy. Reaching a dummy freezes the player, resets it to the saved pose, shows that
 * dummy with the camera on it and advances index. After the third, LEVEL_PASSED is called;
 * otherwise timeFunc moves the marker on and gives control back 2.6 s later.
 */
using UnityEngine;

public class level_MOD : MonoBehaviour {

    /// <summary>
    /// Current stage, 0 to 3; at 3 Update stops checking.
    /// </summary>
    int index;
    public GameObject MAIN_PLAYER;
    float distance;
    Vector3 positionINIT;
    Quaternion rotationINIT;
    public GameObject[] dummy = new GameObject[3];
    /// <summary>
    /// Marks a stage as reached so it cannot fire twice; sized for the three dummies.
    /// </summary>
    bool[] barb = new bool[3];
    void Start()
    {
        MAIN_PLAYER = GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().MAIN_PLAYER;
        GameObject.Find("ARROW__").GetComponent<ArrowLookAt>().point = dummy[0];
        // Saved after MAIN_PLAYER is known; each reached stage teleports the player back to this
        // pose.
        positionINIT = MAIN_PLAYER.transform.position;
        rotationINIT = MAIN_PLAYER.transform.rotation;
        // Runs before init_level, so with levelConditions 5 the particle marker stands under idm1.
        level5();
        init_level();
    }

    void level5()
    {
        if (PlayerPrefs.GetInt("levelConditions") == 5)
        {
            dummy[0].transform.position = GameObject.Find("idm1").transform.position;
            dummy[1].transform.position = GameObject.Find("idm2").transform.position;
            dummy[2].transform.position = GameObject.Find("idm3").transform.position;
            dummy[0].transform.rotation = GameObject.Find("idm1").transform.rotation;
            dummy[1].transform.rotation = GameObject.Find("idm2").transform.rotation;
            dummy[2].transform.rotation = GameObject.Find("idm3").transform.rotation;
        }
    }

    void init_level()
    {
        // Hidden dummies keep their transforms, so Update can still measure distances to them.
        dummy[0].SetActive(false);
        dummy[1].SetActive(false);
        dummy[2].SetActive(false);
        // index is 0 here, so the marker sits 2 units under dummy[0]: a dummy at y 10 puts it at y
        // 8.
        GameObject.Find("thePart").transform.position = new Vector3(dummy[index].transform.position.x, dummy[index].transform.position.y - 2f, dummy[index].transform.position.z);
    }

    void Update()
    {
        if (index < 3)
        {
            distance = Vector3.Distance(MAIN_PLAYER.transform.position, dummy[index].transform.position);
            // The player must come within 1.5 units of the current dummy.
            if (!barb[index] && distance < 1.5f)
            {
                barb[index] = true;
                // Frozen and moved back to the start while the camera shows the dummy.
                MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = true;
                GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = dummy[index].transform;
                MAIN_PLAYER.transform.position = positionINIT;
                MAIN_PLAYER.transform.rotation = rotationINIT;
                dummy[index].SetActive(true);

                // Advanced before the branch, so after the third stage index is 3.
                index++;
                if (index == 3)
                {
                    GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().LEVEL_PASSED();
                }
                else
                {
                    // timeFunc sees the advanced index, so it targets the next dummy.
                    Invoke("timeFunc", 2.6f);
                }
                // Stopped in both branches; after the last stage it stays stopped.
                GameObject.Find("thePart").GetComponent<ParticleSystem>().Stop();
            }
        }
    }

    void timeFunc()
    {
        GameObject.Find("thePart").transform.position = new Vector3(dummy[index].transform.position.x, dummy[index].transform.position.y - 2f, dummy[index].transform.position.z);
        GameObject.Find("thePart").GetComponent<ParticleSystem>().Play();
        MAIN_PLAYER.GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = MAIN_PLAYER.transform;

    }
}
