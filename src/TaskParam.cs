/*
 * Plain records for a task time by ID, an achievement linked to its previous and next IDs, and a
 * weighted fall-drop reward.
 */
using UnityEngine;

public class RandomTaskTime
{
	public int ID;

	public int time;

}

public class Achievementinfo{
	public int ID;
	public int PreID;
	public int NextID;
	public int Type;
	public string Name;
	public string Description;
	public int Goal;
	public int Num;
	public int Reward;
	public int Rewardnum;
}

public class FallDropInfo
{
	public int ID;
	
	public int RewardID;
	
	public int Weight;
	
	public FallDropInfo ()
	{
		
	}
}
