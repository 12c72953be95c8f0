using UnityEngine;

public class StoreManager : MonoBehaviour
{
	public static StoreManager instance = null;	
		
	void Start()
	{
		// Set in Start, so code that runs earlier sees null.
		instance = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
