/*
 * Holds one product's ID, purchase type and price, starting empty and zero.
 */
using UnityEngine;

public class productInfo {
	public string productID;
	public int    type;	//0 : 현금구매 1:자바구매 2:리본구매
	public int    price;

	public productInfo() {
		productID = string.Empty;
		type = 0;
		price = 0;
	}		 
}
