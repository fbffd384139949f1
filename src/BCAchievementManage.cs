/*
 * Loads achievement definitions from the Achievement text resource and advances the player's
 * achievements as game events report in. Each AchievementType maps to index (int)type - 1 in the
 * player's parallel arrays CurrentAchievementID, AchievementPross, GetCurrentAchievementReward and
 * AchievementComplete. CheckCoinAchievement raises progress and flags a reward as ready.
 * AchievementFinish pays that reward and moves the index to the next ID in the chain, and both
 * methods notify the panel through UIManager events. InitWithGameWorld must run first because it
 * supplies the player data and world.
 */
using UnityEngine;
using System.IO;
using JsonFx.Json;
using System.Collections.Generic;

public class BCAchievementManage : MonoBehaviour {
	
	public Dictionary<int,Achievementinfo> AchievementInfoDic;
	
	public Dictionary<int, int> CurrentAchievementIDDic = new Dictionary<int, int>();

	private DataPlayer _Data;

	
	BCGameWorld _ShareWorld;
	
	public string[] iconname = new string[] {"Z2 achievement-02","Z2 achievement-03","Z2 achievement-04",
		"Z2 achievement-05","Z2 achievement-06","Z2 achievement-07",
		"Z2 achievement-14","Z2 achievement-13"};
	// Use this for initialization
	
	public void InitWithGameWorld(BCGameWorld bc)
	{
		// The world and player data are stored only when the config loads; otherwise _Data stays
		// unset.
		if(LoadAchievemenConfig())
		{
			_ShareWorld = bc;
			_Data = bc.GetDataPlayer;
		}
	}
	
	bool LoadAchievemenConfig()
	{
		TextAsset asset = Resources.Load("Achievement") as TextAsset;
		if(asset != null)
		{
			AchievementInfoDic = new Dictionary<int, Achievementinfo>();
			Achievementinfo achieveinfo;
			using (StreamReader stream = new StreamReader(new MemoryStream(asset.bytes)))
			{
				string line;
				while ((line = stream.ReadLine())!=null) 
				{
					achieveinfo = JsonReader.Deserialize<Achievementinfo>(line);			
					AchievementInfoDic.Add(achieveinfo.ID,achieveinfo);
				}
				return true;
			}
		}
		return false;
	}
	int GetAchievementGoal(int id)
	{
		return AchievementInfoDic[id].Goal;
	}
	int GetAchievementNum(int id)
	{
		return AchievementInfoDic[id].Num;
	}
	int GetAchievementType(int id)
	{
		return AchievementInfoDic[id].Type;
	}
	
	public void CheckCoinAchievement(AchievementType Achtype, int goal)
	{
		// A finished chain ignores all further reports.
		if(_Data.AchievementComplete[(int)Achtype -1])
		{
			return;
		}
		// Continues only when the current definition's Goal is 0 or equals the goal passed in.
		if(GetAchievementGoal(_Data.CurrentAchievementID[(int)Achtype-1]) == 0||
			goal == GetAchievementGoal(_Data.CurrentAchievementID[(int)Achtype-1]))
		{
			
			if(Achtype != AchievementType.CollectionLis)
			{
				// Progress rises even while a reward is waiting; in that case the check below
				// raises no event.
				_Data.AchievementPross[(int)Achtype-1]++;
			}
			
			if(!_Data.GetCurrentAchievementReward[(int)Achtype-1])
			{
				UIEventParam param = new UIEventParam((int)Achtype-1);
				if(Achtype != AchievementType.CollectionLis)
				{
					// For example, with Num 10 and progress 9 before the call, progress is now 10,
					// so the reward flag is set and the popup is shown.
					if(_Data.AchievementPross[(int)Achtype - 1] >= GetAchievementNum(_Data.CurrentAchievementID[(int)Achtype - 1]))
					{
						
						_Data.GetCurrentAchievementReward[(int)Achtype - 1] = true;
						ShowAchievement((int)Achtype - 1);
						
						UIManager.UIEventNotify(UIEventType.AchievementReward,param);
		
						
					}
					else
					{
						UIManager.UIEventNotify(UIEventType.UpdateAchievementPross,param);
					}
				}
				else
				{
					// For CollectionLis the goal argument is the smallest collection count, not an
					// increment. Reaching Num clamps progress to Num; otherwise progress only ever
					// moves up.
					if(goal >= GetAchievementNum(_Data.CurrentAchievementID[(int)Achtype - 1]))
					{
						_Data.GetCurrentAchievementReward[(int)Achtype - 1] = true;
						ShowAchievement((int)Achtype - 1);
						_Data.AchievementPross[(int)Achtype - 1] = GetAchievementNum(_Data.CurrentAchievementID[(int)Achtype - 1]);
						UIManager.UIEventNotify(UIEventType.AchievementReward,param);
						
					}
					else
					{
						if(goal > _Data.AchievementPross[(int)Achtype-1])
						{
							_Data.AchievementPross[(int)Achtype-1] = goal;
							UIManager.UIEventNotify(UIEventType.UpdateAchievementPross,param);
						}
					}
				}
				
				
			}
		}
	}
	
	public void AchievementFinish(int index)
	{
		Reward(index);
		_Data.GetCurrentAchievementReward[index] = false;
		
		// NextID 0 ends the chain. Otherwise the index switches to NextID before
		// UpdateAchievementLevel fires, so the panel reads the new ID.
		int NextID = AchievementInfoDic[_Data.CurrentAchievementID[index]].NextID;
		
		if(NextID == 0)
		{
			_Data.AchievementComplete[index] = true;
			UIManager.UIEventNotify(UIEventType.AchievementComplete,new UIEventParam(index));
		}
		else
		{
			_Data.CurrentAchievementID[index] = NextID;
			UIManager.UIEventNotify(UIEventType.UpdateAchievementLevel,new UIEventParam(index));
			//Check Bag Achievement
			if(GetAchievementType(NextID) == (int)AchievementType.CollectionLis)
			{
				
					// A new collection achievement is checked against the bag at once, so items
					// already held count toward it.
					CheckPlayerCollectionBag();
			}
		}
	}
	
	public void CheckPlayerCollectionBag()
	{
		int[] Num = new int[9];
		for(int i =0; i < 9 ; i++)
		{
			Num[i] = _Data.CollectionNum[i];
		}
	
		// Sorting a local copy leaves the player's counts untouched. Num[0] is then the smallest
		// of the first nine counts: 3, 5, 2, and so on gives 2, and any value of 0 or below is
		// passed as 0.
		System.Array.Sort(Num);
		//最小的
		if(Num[0] <= 0)
		{
			CheckCoinAchievement(AchievementType.CollectionLis, 0);
		}
		else
		{
			CheckCoinAchievement(AchievementType.CollectionLis, Num[0]);
		}
	}
	
	//成就可以领奖了: 提示成就名字, 奖励数量和奖励图标
	void ShowAchievement(int index)
	{
		Achievementinfo info = AchievementInfoDic[_Data.CurrentAchievementID[index]];
		UIEventParam param = new UIEventParam(info.Name, info.Rewardnum);
		param.EventInfo2 = BCGameWorld.ShareBCObjManger.GetObjIcon(info.Reward);
		UIManager.UIEventNotify(UIEventType.ShowAchievement, param);
	}
	
	void Reward(int index)
	{
		int CurrentID = _Data.CurrentAchievementID[index];

		int reward = AchievementInfoDic[CurrentID].Reward;
		int rewardnum = AchievementInfoDic[CurrentID].Rewardnum;

		_ShareWorld.PlayerBagAddItem(reward,rewardnum);
	}
	
	
}
