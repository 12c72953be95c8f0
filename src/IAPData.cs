/*
 * Stores one store product's text, its per-store product identifiers, its price string and its
 * coin amount, each written and read through its own setter and getter method.
 */
using UnityEngine;

/// <summary>
/// Plain holder for one purchasable product, filled from the IAP XML by StoreXMLReader. The price is
/// kept as text, not a number.
/// </summary>
public class IAPData  {

	private string id;
	
	private string name;
	
	private string title ;
	
	private string description ;
	
	private string iosProductId;

	private string googleProductId;
	
	private string amazonProductId;

	private string price;

	/// <summary>
	/// Coin amount granted by the product, parsed with int.Parse from the XML's coins attribute by
	/// StoreXMLReader.
	/// </summary>
	private int coins;

		public IAPData()
	{

	}

		public void setProductName(string pname)
	{
		// The name is kept upper-cased, so an inner text of "Coin Pack" is returned by
		// getProductName as "COIN PACK".
		name =  pname.ToUpper();
	}
	
	public void setProductTitle(string ptitle)
	{
		title = ptitle;
	}
	
	public void setProductID(string productId) {
		
		id = productId;
	} 

	public void setProductDescription(string desc) {
		
		description = desc;
	} 

	public void setAppleProductID(string productId) {
		
		iosProductId = productId;
	} 

	public void setGoogleProductID(string productId) {
		
		googleProductId = productId;
		
	}
	
	public void setAmazonProductID(string productId) {
		
		amazonProductId = productId;
	} 
		
	public string getAppleProductID() {
		
		return iosProductId; 
		
		}

		public string getGoogleProductID() {
				
				return googleProductId;
				}
				
				public string getAmazonProductID() {
					
					return amazonProductId; 			
				}		
		public void setPrice(string pprice) {
			
		price = pprice;			
			
		}
		
		
	public void setCoins (int pcoins)
	{
		
		coins = pcoins ;
		
	}
		
	public string getPrice() {

		return price ;

	}

	public string getDescription() {
		return description;
	} 
	
	public string getProductName() {
	
	return name;
	}
		
	public int getCoins ()
	{
		
		return coins;
		
	}

}
