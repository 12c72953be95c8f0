/*
 * Refreshes the glow and tick markers on the PantSelect child tiles each time this container is
 * enabled, or when called from outside.
 */
using UnityEngine;

public class ShowSelectedPant : MonoBehaviour {

	void OnEnable () {
		GlowSelectedPant ();
	}

	/// <summary>
	/// Scans only direct children and skips those without PantSelect. Each tile needs "Glow" and
	/// "Tick" children: the glow follows the store's applied pant, and the tick follows a non-zero
	/// "PantBought_&lt;id&gt;" key.
	/// </summary>
	public void GlowSelectedPant(){
        int currentPant = StoreViewCustomCharacter.instance.GetCurrentAppliedPant();
		for(int i = 0; i < transform.childCount ; i++)
		{
			Transform child = transform.GetChild(i);
			PantSelect p = child.GetComponent<PantSelect>();
			if (p != null) {
				if(currentPant == ((int)p.Pant_ID)){
					child.FindChild("Glow").gameObject.SetActive(true);
				}
				else{
					child.FindChild("Glow").gameObject.SetActive(false);
				}

                if (PlayerPrefs.GetInt("PantBought_"+((int)p.Pant_ID),0) == 0)
                {
                    child.FindChild("Tick").gameObject.SetActive(false);
                }
                else
                {
                    child.FindChild("Tick").gameObject.SetActive(true);
                }
			}
		}
	}

	void Start () {

	}

	void Update () {
	
	}
}
