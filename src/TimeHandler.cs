using UnityEngine;

/// <summary>
/// Keeps minute, second and millisecond fields beside a tk2d text mesh.
/// </summary>
public class TimeHandler : MonoBehaviour {
    tk2dTextMesh timer;

    public float f_Munites;
    public float f_Miliseconds;
    public float f_Seconds = 50;
	// Use this for initialization
	void Start () {
        // Needs a tk2dTextMesh on this same GameObject.
        timer = this.gameObject.GetComponent<tk2dTextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
    }
}
