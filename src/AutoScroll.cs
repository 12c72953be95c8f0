/*
 * Resets the enclosing NGUI scroll view whenever this object is enabled or clicked, then springs
 * it to a Y offset of 3900 over 0.2.
 */
using UnityEngine;

public class AutoScroll : MonoBehaviour {
	
	public UIScrollView dragPanel;
	 
	void Start (){
		dragPanel = NGUITools.FindInParents<UIScrollView>(gameObject);			
	}
	
	void OnEnable(){
		dragPanel.ResetPosition();
		SpringPanel.Begin(dragPanel.gameObject, new Vector3(0,3900,0), 0.2f);
	}
	
	void OnClick(){
		dragPanel.ResetPosition();
		SpringPanel.Begin(dragPanel.gameObject, new Vector3(0,3900,0), 0.2f);
	}
}
