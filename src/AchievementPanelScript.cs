/*
 * Builds the achievement panel with one AchievementSlot per entry in the player's
 * CurrentAchievementID array, filled from the definitions in the shared BCAchievementManage. UI
 * events keep the slots in step. Start stores this object in the static Instance and registers the
 * static OnEvent, which reaches the panel only through Instance. Start must therefore run before
 * any of the four achievement events fire.
 */
using UnityEngine;

public class AchievementPanelScript : MonoBehaviour {
	
	public static AchievementPanelScript Instance;
	
	private BCAchievementManage _ShareAchievementManage;
	public GameObject AchievementTweenRoot; 
	
	
	public AchievementSlot[] MyAchievementArray;
	
	
	public GameObject Root;
	public GameObject AchievementSlotObj;
	
	DataPlayer _Data;

	// Use this for initialization
	void Start () {
		Instance = this;
		_ShareAchievementManage = BCGameWorld.ShareAchievement;
		_Data = BCGameWorld.Instance.GetDataPlayer;
		
		UIManager.RegisterUIEventHander(UIEventType.UpdateAchievementPross, OnEvent);
		UIManager.RegisterUIEventHander(UIEventType.UpdateAchievementLevel, OnEvent);
		UIManager.RegisterUIEventHander(UIEventType.AchievementReward, OnEvent);
		UIManager.RegisterUIEventHander(UIEventType.AchievementComplete, OnEvent);
		
		int Num = _Data.CurrentAchievementID.Length;
		
		// Slot i always shows the player's entry i, so the array is sized to the player's
		// achievement count.
		MyAchievementArray = new AchievementSlot[Num];
		
		for(int i =0; i < Num ; i++)
		{ 
			SetShow(i,true);
		}
		AchievementTweenRoot.SetActive(false);

	}
	
	/// <summary>
	/// When create is true, a new slot is instantiated. When it is false, slot i is reused, which
	/// is how UpdateAchievementLevel refreshes a slot after its ID changes.
	/// </summary>
	public void SetShow(int i, bool create)
	{
		GameObject NewObj;
		string objstr;
		int Currentid;
		string icon;
		int playerreward;
		int rewardnum;
		string _CurrentIconName;
		string _CurrentName;
		string _CurrentDescription;
		int _CurrentNeed;
		
		BCObjManager manger = BCGameWorld.ShareBCObjManger;
		Currentid = _Data.CurrentAchievementID[i];
		
		if(create)
		{
			NewObj= Instantiate(AchievementSlotObj) as GameObject;
			NewObj.transform.parent = Root.transform;
			NewObj.transform.localScale = Vector3.one;
			// Keeps the prefab's local x and y after parenting to Root and sets z to -3.
			NewObj.transform.localPosition = new Vector3(NewObj.transform.localPosition.x,NewObj.transform.localPosition.y,-3);
			
			MyAchievementArray[i] = NewObj.GetComponent<AchievementSlot>();
		}
		
		objstr = "Achievement" + i.ToString();
		// The icon is picked by slot index, not by ID, so i must be below the eight entries of
		// iconname.
		icon = _ShareAchievementManage.iconname[i];
		// Currentid must be a key in AchievementInfoDic, or the indexer throws
		// KeyNotFoundException.
		playerreward = _ShareAchievementManage.AchievementInfoDic[Currentid].Reward;
		rewardnum = _ShareAchievementManage.AchievementInfoDic[Currentid].Rewardnum;
		
		_CurrentIconName = manger.GetObjIcon(playerreward);
		_CurrentDescription = _ShareAchievementManage.AchievementInfoDic[Currentid].Description;
		_CurrentNeed = _ShareAchievementManage.AchievementInfoDic[Currentid].Num;
		_CurrentName = _ShareAchievementManage.AchievementInfoDic[Currentid].Name;
		bool Complete = _Data.AchievementComplete[i];
		
		
		// Both branches pass the same data; only the last Show argument differs, and it is false
		// when the reward id is 4001.
		if(playerreward == 4001)
		{
			MyAchievementArray[i].Show(Currentid,objstr, i ,icon,_CurrentIconName,_CurrentName,_CurrentDescription, 
			    _Data.AchievementPross[i], _CurrentNeed, rewardnum,Complete,false);
			
		}
		else
		{
			MyAchievementArray[i].Show(Currentid,objstr, i ,icon,_CurrentIconName, _CurrentName, _CurrentDescription, 
			    _Data.AchievementPross[i], _CurrentNeed, rewardnum,Complete,true);
		}
		
	}
	
	public void OnClickEventEntry( GameObject obj ){
		if(obj.name == "XButton")
		{
			UIManager.UIClosePanel(PanelName.Achievement, true);
		}
	}
	
	public void Close()
	{
		UIManager.UIClosePanel(PanelName.Achievement, true);
	}
	
	/// <summary>
	/// param.Num is the slot index. Progress and reward events re-read AchievementPross into the
	/// slot, and a level change rebuilds the slot's content in place.
	/// </summary>
	public static void OnEvent(UIEventType eventtype, UIEventParam param)
	{
		if(eventtype == UIEventType.UpdateAchievementPross)
		{
			Instance.MyAchievementArray[param.Num].UpdataProgress(Instance._Data.AchievementPross[param.Num]);
		}
		else if(eventtype == UIEventType.UpdateAchievementLevel)
		{
			Instance.SetShow(param.Num,false);
		}
		else if(eventtype == UIEventType.AchievementReward)
		{
			
			Instance.MyAchievementArray[param.Num].UpdataProgress(Instance._Data.AchievementPross[param.Num]);
		}
		else if(eventtype == UIEventType.AchievementComplete)
		{
			Instance.MyAchievementArray[param.Num].CompleteAchievement();
		}
	}
}
