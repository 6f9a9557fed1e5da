using UnityEngine;

/// <summary>
/// Bobs the crane's hint arrow a short way left and back for ever, from wherever it stands, so
/// iTween.Pause and Resume hold it and restart it at a new place.
/// </summary>
public class LeftArrowEffect : MonoBehaviour {

	void Start ()
	{
		iTween.MoveBy(gameObject, iTween.Hash("x", -20f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}
}
