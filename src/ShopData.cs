/*
 * Plain shop entry: item, quantity, price, price type, unlock and product ID.
 */
using UnityEngine;

public class ShopData
{
	public int ID;
	
	public int item_ID;
	
	public int num;
	
	public int price;
	
	public int price_type;
	
	public int unlock;
	
	public string description;	
	
	public string ProductID; 
}
