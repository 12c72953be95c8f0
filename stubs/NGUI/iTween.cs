// Stand-in for the tween plug-in (iTween): plain, nothing is animated.
using UnityEngine;

public class iTween
{
	public static void PunchScale(GameObject target, Vector3 amount, float time) { }
}
