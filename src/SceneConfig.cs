/*
 * Builds SceneFlyReward objects from SceneJsonInfo rows: Unlock is copied, and Reward is parsed as
 * ItemID;Num@Weight entries joined by |, with the last entry closed at the final character.
 * FlyTime is a separate weighted record of a scene time.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneJsonInfo
{
	public int ID;
	
	public string Reward;
	
	public int Unlock;
}
public class SceneParameter
{
	public int ItemID;
	
	public int Num;
	
	public int Weight;
};

public class FlyTime
{
	public int ID;
	
	public int SceneTime;
	
	public int Weight;
};

public class SceneFlyReward
{
	public int Unlock;
	
	public List<SceneParameter> RewardList;
	
	public SceneFlyReward (SceneJsonInfo sj)
	{
		this.Unlock = sj.Unlock;
		this.RewardList = new List<SceneParameter> ();
		string Strtemp = string.Empty;
		bool IsChange = false;
		SceneParameter para = new SceneParameter ();
		for (int i = 0, iMax = sj.Reward.Length; i < iMax; i++) {
			string str = sj.Reward.Substring (i, 1);
			if (str.Equals (";")) {
				IsChange = true;
				para.ItemID = int.Parse (Strtemp);
			}
			if (str.Equals ("@")) {
				IsChange = true;
				para.Num = int.Parse (Strtemp);
			}
			if (str.Equals ("|")) {
				IsChange = true;
				para.Weight = int.Parse (Strtemp);
				this.RewardList.Add (para);
				para = new SceneParameter ();
			}
			if (IsChange) {
				Strtemp = string.Empty;
				IsChange = false;
			} else {
				Strtemp = Strtemp + str;
			}
			// For example, "1001;10@4" ends with one entry (1001, 10, 4), and an empty Reward
			// yields an empty list.
			if (i == iMax - 1) {
				IsChange = true;
				para.Weight = int.Parse (Strtemp);
				this.RewardList.Add (para);
			}
		}
		
	}
}
