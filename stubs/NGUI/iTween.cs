// Stand-in for the tween plug-in (iTween): the punch of a tile's scale is only remembered.
using UnityEngine;

public class iTween
{
	public static GameObject lastPunched;
	public static void PunchScale(GameObject target, Vector3 amount, float time) { lastPunched = target; }
}
