/*
 * Runs the main menu: the play and rate buttons move in, and the ship returns to its start
 * position once its x passes -1400. Escape slides up a quit dialog and sets btnPress, which blocks
 * the play, link and rate buttons until btnNo hides the dialog again. btnYes quits whether or not
 * the flag is set.
 */
using UnityEngine;

public class MainMenuEfftecs : MonoBehaviour
{
	public GameObject ship;
	Vector3 startPos;
	bool btnPress;
	void Start()
	{
		startPos = ship.transform.position;
		iTween.MoveTo(GameObject.Find("play"), iTween.Hash("y", -1.92f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("rateUs"), iTween.Hash("y", -1.92f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic));
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", 0f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
			btnPress = true;
		}
		if (ship.transform.position.x < -1400)
		{
			ship.transform.position = startPos;
		}
	}
	
	void btnPlay()
	{
		if (!btnPress)
		{
			Application.LoadLevel(1);
		}
	}
	
	void btnFun()
	{
		if (!btnPress)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}
	}
	
	void btnRate()
	{
		if (!btnPress)
		{
			TsAdsManager.RateUs();
		}
	}
	
	void btnYes()
	{
		Application.Quit();
	}
	
	void btnNo()
	{
		btnPress = false;
		iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", -6f, "time", 1f, "delay", 0.3f, "easetype", iTween.EaseType.linear));
	}

}
