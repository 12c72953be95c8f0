// The store's touch command `drag <scroll view> <child>`: a drag of that scroll view ends with the
// child in the centre, as UICenterOnChild would leave it (the characters carousel).
using UnityEngine;

namespace Host
{
	public static class StoreCommands
	{
		public static void Register(GameHost host)
		{
			host.Add("drag", arg =>
			{
				var parts = arg.Split(' ');
				var view = GameObject.Find(parts[0]);
				if (view == null || view.GetComponent<UIScrollView>() == null)
				{
					host.output.WriteLine("scroll view " + parts[0] + " is not on screen");
					return;
				}
				var center = view.GetComponentInChildren<UICenterOnChild>();
				center.CenterOn(center.transform.FindChild(parts[1]));
				view.GetComponent<UIScrollView>().onDragFinished();
				host.Wait(GameHost.PressSeconds);
			});
		}
	}
}
