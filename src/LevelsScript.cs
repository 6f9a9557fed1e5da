/*
 * Runs a level-select screen: level buttons slide into place, objects u1 up to the highest
 * unlocked level are hidden, and a valid press stores the chosen level, shows an interstitial,
 * turns the loading panel in and loads the next scene while a bar fills. PlayerPrefs "Level" holds
 * the highest unlocked level.
 */
using UnityEngine;
using System.Collections;

public class LevelsScript : MonoBehaviour
{
	public GameObject loadingMenu;
	bool btnPress;
	float x_;
	
	void Start()
	{
		START_UP();
		btnPress = false;
		
		// A missing key reads as 0, so a first run unlocks level 1.
		if (PlayerPrefs.GetInt("Level") == 0)
		{
			PlayerPrefs.SetInt("Level", 1);
		}
		Debug.Log(PlayerPrefs.GetInt("Level"));
		// With Level at 3, u1, u2 and u3 are deactivated; each must exist and be active for Find
		// to return it.
		for (int i = 1; i <= PlayerPrefs.GetInt("Level"); i++)
		{
			GameObject.Find("u" + i).SetActive(false);
		}
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	
	void btnPlay(int num)
	{
		// btnPress makes only the first valid press count, and levels above the unlocked one are
		// ignored.
		if (!btnPress && num <= PlayerPrefs.GetInt("Level"))
		{
			btnPress = true;
			PlayerPrefs.SetInt("levelConditions", num);
			TsAdsManager.ShowAdmobInterstitial();
			iTween.RotateTo(GameObject.Find("Loading"), iTween.Hash("y", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
			
			StartCoroutine(LOAD_LEVEL());
		}
	}
	
	IEnumerator LOAD_LEVEL()
	{
		// Waits 1.1 s so the one-second rotation finishes first.
		yield return new WaitForSeconds(1.1f);
		StartCoroutine(BAR_());
		Application.LoadLevelAsync(Application.loadedLevel + 1);
	}

		IEnumerator BAR_()
	{
		float time = .01f;
		float val = 0.002f;
		
		// 500 steps of 0.002 grow the clip width from 0 to 1, taking at least 5 seconds.
		for (int i = 0; i < 500; i++)
		{
			x_ += val;
			yield return new WaitForSeconds(time);
			GameObject.Find("loadingBar1").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, x_, 1);
		}
	}
	
	void START_UP()
	{
		Vector3 defPos;
		GameObject g;
		float delay = 0;
		
		for (int i = 1; i < 5; i++)
		{
			g = GameObject.Find("lve" + i);
			defPos = GameObject.Find("l" + i).transform.position;
			// Each of the four items starts 0.1 s after the previous one.
			iTween.MoveTo(g, iTween.Hash("position", defPos, "time", 0.1f, "delay", delay, "easetype", iTween.EaseType.easeOutElastic));
			delay += 0.1f;
		}
		
		
	}
	
	
}
