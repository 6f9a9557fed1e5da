/*
 * Holds game-wide flags, counters, level numbers, pause and dialog state and a saved position and
 * rotation in one shared object, reached through Instance; it is a plain class, not a
 * MonoBehaviour, so it belongs to no scene.
 */
using UnityEngine;

public class GameManager
{
	private static GameManager instance;

	public bool onetime=true;
	public bool gameover;
	public bool win;
	
	public int Counter=0;
	public bool tag=false;
	
	public float filling= 0.0f;
	
	public int barCount=0;
	
	public int level1;
	public int level3;
	public int level4;
	public int level7;
	public int level8;
	
	public bool endLevelLoadContainer = true; 
	
	private GameManager()
	{

	}

	public bool ifLevelContinued;
	public bool ANIMM=false;
	public bool GAME_OVER_ONCE;
	
	public Vector3 pos1=Vector3.zero;
	public Vector3 rot1=Vector3.zero;
	
	public bool L8_CONTINUE;
	public bool L7_CONTINUE;
	
	public int next_stop;
	public bool FadeProcess;
	public static GameManager Instance
	{
		get 
		{
			// Built on the first read of Instance; later reads return that same object, so its
			// values survive scene loads.
			if (instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
	public bool B_PAUSE;
	public bool b_ExitDialogEnable;
	}
