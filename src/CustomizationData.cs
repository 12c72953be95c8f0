using UnityEngine;

public class CustomizationData {
	public int getPrice() { return 0; }
}
