/*
 * Weighted record pairing an entry ID with a reward ID.
 */
using UnityEngine;

public class ColourCoinDropPara
{
	public int ID;
	
	public int RewardID;
	
	public int Weight;
}
