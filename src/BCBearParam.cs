/*
 * Plain record of a bear's configuration values, including item IDs.
 */
using UnityEngine;

public class BCBearParam
{
	public int ID;
	
	public int HP;
	
	public int Unlock;
	
	public int Weight;
	
	public int Effect;
	
	public int Num;
	
	public int[] Item;
}
