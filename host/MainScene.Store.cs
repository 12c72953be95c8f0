using UnityEngine;
using static Host.SceneKit;

namespace Host
{
	public static partial class MainScene
	{
		static void BuildStore()
		{
		}

		static void WireStore()
		{
		}
	}
}
