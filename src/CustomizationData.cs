using UnityEngine;

/// <summary>
/// The price of one store piece, filled from Customization_Details by StoreXMLReader: entries 0-2
/// the characters, 3-12 the shirt prices 4-13, 13-20 the pants 1-8, 21-23 the shoe prices 22-24.
/// </summary>
public class CustomizationData {

	private int price;

	public void setPrice(int pprice) {
		price = pprice;
	}

	public int getPrice() {
		return price;
	}
}
