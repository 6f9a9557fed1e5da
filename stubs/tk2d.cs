// Stand-in for the 2D Toolkit plug-in (a 2D sprite and text renderer), written from its callers:
// nothing is drawn; each component holds what the scripts set.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
}

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect;
}
