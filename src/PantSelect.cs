using UnityEngine;

public class PantSelect : MonoBehaviour {
	public _PantID Pant_ID;
}
