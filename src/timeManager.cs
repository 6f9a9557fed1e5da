/*
 * Counts remaining level seconds down each frame while unpaused, shows them as mm:ss, and calls
 * endFunc on this object's GamePlayScript once under one second is left.
 */
using UnityEngine;

public class timeManager : MonoBehaviour {
    public tk2dTextMesh timer;
    public float LevelTime = 100;
    public bool pause = true;

    public timeManager(float levelT) {
        LevelTime = levelT;
    }

    void init(float levelT) {
        LevelTime = levelT;
    }

    // Use this for initialization
    void Start () {
    
	}
	
	// Update is called once per frame
	void Update () {
        if (!pause)
        {
            if (LevelTime < 1)
            {
                pause = true;
                this.gameObject.GetComponent<GamePlayScript>().endFunc();
            }
            LevelTime -= Time.deltaTime;
            // With 125.7 seconds left, minutes is 2 and seconds is 5, shown as 02:05.
            var minutes = Mathf.FloorToInt(LevelTime / 60F);
            var seconds = Mathf.FloorToInt(LevelTime % 60F);

            timer.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }

    }
}
