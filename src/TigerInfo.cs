/*
 * Weighted record holding show indices, a reward type and two parameters.
 */
using UnityEngine;

public class TigerInfo
{
	public int ID;
	
	public int Weight;
	
	public int[] ShowIndex;
	
	public int RewardType;
	
	public int Parameter1;
	
	public int Parameter2;
		
	public TigerInfo()
	{
		
	}
}
