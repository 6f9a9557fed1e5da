/*
 * Reports progress markers to the S_levels_ease component on the object named 0A when something
 * enters this trigger. The saved levelConditions value and the marker's perform_no decide which
 * tag or object name counts, which reached_at_point method is called and with which number. After
 * reporting, a marker may remove itself by destruction, deactivation or moving far away so it
 * fires only once. Other markers stay in place and can report again.
 */
using UnityEngine;

public class trigger_in_pink : MonoBehaviour {
    /// <summary>
    /// Selects which check this marker answers to; the same number means different things under
    /// different levelConditions values.
    /// </summary>
    public int perform_no;
    public GameObject temp_gameobject;
	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// The level blocks are independent ifs, and the normal block below is the else of the level 7
    /// test. It therefore also runs for levels 2 to 6 and 8, so one entry may report through two
    /// branches.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (PlayerPrefs.GetInt("levelConditions") == 2)
        {
            if (perform_no == 1)
                if (other.transform.tag == "pink")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point2(perform_no);
                    // Destroy takes effect at the end of the frame, so the checks below still run
                    // for this call.
                    Destroy(this.gameObject);
                }
        }
        if (PlayerPrefs.GetInt("levelConditions") == 3)
        {
            if (perform_no == 1)
                if (other.transform.tag == "pink")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point3(perform_no);
                    // Deactivating stops further trigger callbacks from this marker.
                    gameObject.SetActive(false);
                }
            if (perform_no == 2)
                if (other.transform.name == "cement_d")
                {
                    // This marker stays active, so cement_d entering it again reports again.
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point3(perform_no);
                    
                }
            if (perform_no == 3)
                if (other.transform.name == "exa_d")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point3(perform_no);
                    gameObject.SetActive(false);
                }
        }

        // Levels 4 to 6 share one set of markers, and all of them answer only to the object named
        // mad.
        if (PlayerPrefs.GetInt("levelConditions") >= 4 && PlayerPrefs.GetInt("levelConditions") <= 6)
        {
            if (perform_no == 41)
                if (other.transform.name == "mad")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point4(perform_no);
                    this.gameObject.SetActive(false);
                }

            if (perform_no == 91)
                if (other.transform.name == "mad")
                {
                    // Destruction is delayed 0.2 seconds, and the report below still runs in this
                    // call.
                    Destroy(this.gameObject,0.2f);
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point4(perform_no);
                }

            if (perform_no == 42)
                if (other.transform.name == "mad")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point4(perform_no);
                    this.gameObject.SetActive(false);
                }

            if (perform_no == 92)
                if (other.transform.name == "mad")
                {
                    Destroy(this.gameObject, 0.2f);
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point4(perform_no);
                }
        }

        // Checked under every levelConditions value.
        if (perform_no == 1000)
            if (other.transform.tag == "pink")
            {
                GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point(perform_no);
            }
        if (PlayerPrefs.GetInt("levelConditions") == 8)
        {
            
            if (perform_no == 81)
                    if(other.transform.tag == "pink")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point7(perform_no);
                    Destroy(this.gameObject);
            }
            if (perform_no == 881)
                if (other.transform.name == "mad")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point(perform_no);
                    Destroy(this.gameObject,0.2f);
                }
            if (perform_no == 91)
                if (other.transform.name == "mad")
                {
                    // Under level 8 this marker reports 882 instead of its own number.
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point(882);
                    Destroy(this.gameObject,0.2f);
                }

        }
        if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            if (perform_no == 1)
                if (other.transform.tag == "pink")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point7(perform_no);
                    // Moving the marker 1000 units up takes it out of reach while leaving it
                    // active.
                    this.gameObject.transform.position = Vector3.up * 1000;
                }
            if (perform_no == 2)
                if (other.transform.tag == "pink")
                {
                   
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point7(perform_no);
                    this.gameObject.transform.position = Vector3.up * 1000;
                }
            // A perform_no 1 marker in level 7 also reports point 3 when exa_d enters it.
            if(perform_no==1)
                if(other.transform.name=="exa_d")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point7(3);
                }

        }
        else
        {//normal
            // Logs the name of every object entering a marker outside level 7.
            print(other.name);
            if (perform_no == 1)
                if (other.transform.name == "exa_d")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point(perform_no);
                }
            if (perform_no == 2)
                if (other.transform.name == "cement_d")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point(perform_no);
                }
            // Markers 3 and 4 both answer to mad and destroy themselves 0.2 seconds later.
            if (perform_no == 3)
                if (other.transform.name == "mad")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point(perform_no);
                    Destroy(this.gameObject, 0.2f);
                }
            if (perform_no == 4)
                if (other.transform.name == "mad")
                {
                    GameObject.Find("0A").GetComponent<S_levels_ease>().reached_at_point(perform_no);
                    Destroy(this.gameObject, 0.2f);
                }
        }
        
    }
    void OnTriggerExit(Collider other) {
    }

	// Update is called once per frame
	void Update () {
	
	}
    void HANDLE_THIS(Collider other) {
        
    }
}
