/*
 * Reads achievement definitions from the Achievement text resource, one JSON object per line, into
 * AchievementDic keyed by ID. Start must run first: it caches the sibling counter components on
 * the same GameObject and the player data, then loads the definitions. The parameterless
 * CheckAchievement reads running totals from the coin and collection counters. It passes each
 * total to a helper that scales it into three tier values, and it sends three pairs of collection
 * counts through CollectionPairAchievement.
 */
using UnityEngine;
using System.IO;
using JsonFx.Json;
using System.Collections.Generic;

class AchievementInfo
{
	public int MyAchievementType;
	public int NeedNum;
	public string Des;
	public int ID;
	public string Name;
	public int RewardType;
	public int RewardKind;
	public int RewardNumber;
	public int NextAchievementID;
};
/// <summary>
/// JsonReader fills these public fields from each line of the Achievement resource.
/// </summary>
public class AchievementJson
{
	public int ID;
	public int NextID;
	public AchievementType Type;
	public string Name;
	public string Description;
	public int Goal;
	public int Num;
	public int Reward;
	public int Rewardnum;
}
public class Achievement : MonoBehaviour {
	
	//Gameobj Prepare
	coin_counter scriptCoinCounter;
	collection_counter scriptCollectionCounter;
	coin_new scriptCoinNew;
	scene_control scriptSceneControl;
	
	bool posted;
	
	//Achievement CollectionDatas
	
	public Dictionary<int, AchievementJson> AchievementDic = new Dictionary<int, AchievementJson>();
	
	int[] AchievementIDArray = new int[10];
	//Achievement SpecailDatas
	
	DataPlayer _PlayerData;

	// Use this for initialization
	void Start () {
		scriptCoinCounter = GetComponent<coin_counter>();
		scriptCollectionCounter = GetComponent<collection_counter>();
		scriptCoinNew = GetComponent<coin_new>();
		scriptSceneControl = GetComponent<scene_control>();
		
		_PlayerData = DataPlayerController.getInstance().getDataPlayer();
		LoadAchievementBaseInfo();
	}
	void LoadAchievementBaseInfo()
	{
		// Requires the Achievement TextAsset under a Resources folder; if it is absent, asset is
		// null and the next line throws.
		TextAsset asset = Resources.Load("Achievement", typeof(TextAsset)) as TextAsset;  
		Debug.Log(asset.text);

		AchievementJson achievementinfo;
		// Wrapping the bytes in a MemoryStream lets StreamReader split the text line by line, so
		// every line must hold one complete JSON object.
		using (StreamReader stream = new StreamReader(new MemoryStream(asset.bytes)))
		{
			string line;
			while ((line = stream.ReadLine()) != null) 
			{
			
				achievementinfo = JsonReader.Deserialize<AchievementJson>(line);
				
				// Dictionary.Add throws on a repeated key, so each line must carry a distinct ID.
				AchievementDic.Add(achievementinfo.ID,achievementinfo);
				Debug.Log(achievementinfo.ID);
			}
		}
	}
	
	public void UpDataAchievement()
	{
	}
	public void CheckAchievement(AchievementType achievementtype )
	{
	}
	void CheckAchievement()
	{
		// Every statistic comes from a counter component fetched in Start, so Start must have run
		// before this.
		GotCoinNumAchievement(scriptCoinCounter.gotCoinNum);
		GotCollectionAchievement(scriptCollectionCounter.gotCollectionNum);
		SideCoinNumAchievement(scriptCoinCounter.sideDroppedCoin);
		GotSpecailCoinAchievement(scriptCoinCounter.gotSpecialCoinNum);
		SoldCollectionAchievement(scriptCollectionCounter.collectionSoldNum);
		
		// collectionGotList is indexed up to 9, so it must hold at least ten entries.
		CollectionMushRoomPair(scriptCollectionCounter.collectionGotList[6],scriptCollectionCounter.collectionGotList[8]);
		CollectionChickPair(scriptCollectionCounter.collectionGotList[1],scriptCollectionCounter.collectionGotList[9]);
		CollectionFishPair(scriptCollectionCounter.collectionGotList[3],scriptCollectionCounter.collectionGotList[4]);
		
	}
	
	void GotCoinNumAchievement(int coinNum)
	{
		float[] temp = new float[3];
	
		// The coin total is scaled down by factors of ten: 100 coins give 20, 2 and 0.2.
		temp[0] = 0.2f * coinNum;
		temp[1] = 0.02f * coinNum;
		temp[2] = 0.002f * coinNum;
	}
	void GotCollectionAchievement(int collectionNum)
	{
		float[] temp = new float[3];
	
		temp[0] = 5f * collectionNum;
		temp[1] = 1f * collectionNum;
		temp[2] = 0.2f * collectionNum;
	}
	
	void GotCollectionSetAchievement(int[] gotList)
	{
		
	}
	void SideCoinNumAchievement(int coinNum)
	{
		float[] temp = new float[3];
	
		temp[0] = 0.2f * coinNum;
		temp[1] = 0.02f * coinNum;
		temp[2] = 0.002f * coinNum;
	}
	void GotSpecailCoinAchievement(int coinNum)
	{
		float[] temp = new float[3];
	
		temp[0] = 5f * coinNum;
		temp[1] = 1f * coinNum;
		temp[2] = 0.2f * coinNum;
	}
	void SoldCollectionAchievement(int collectionNum)
	{
		float[] temp = new float[3];
	
		// Sold items weigh 10, 2 and 1: 3 sales give 30, 6 and 3.
		temp[0] = 10f * collectionNum;
		temp[1] = 2f * collectionNum;
		temp[2] = 1f * collectionNum;
	}
	
	/// <summary>
	/// Scores two collection counts in three tiers. Tier 0 counts how many of the two are above
	/// zero, tier 1 adds each count capped at 10, and tier 2 adds each count capped at 25. The
	/// tiers are then multiplied by 50, 5 and 2. For num1 3 and num2 12, tier 0 is 2 giving 100,
	/// tier 1 is 3 + 10 = 13 giving 65, and tier 2 is 3 + 12 = 15 giving 30.
	/// </summary>
	float[] CollectionPairAchievement(int num1, int num2)
	{
		int i;
		

		float[] temp = new float[3];
		for(i = 0; i< 3; i++)
		{
			temp[i] = 0f;
		}
		
		if(num1 > 0)
			temp[0] = temp[0] +1f;
		if(num2 > 0)
			temp[0] = temp[0] +1f;
		
		if(num1 >9)
			temp[1] = temp[1] +10f;
		else
			temp[1] = temp[1] + num1;
		
		if(num2 >9)
			temp[1] = temp[1] +10f;
		else
			temp[1] = temp[1] + num2;
		
		if(num1 >24)
			temp[2] = temp[2] + 25f;
		else
			temp[2] = temp[2] + num1;
		
		if(num2 >24)
			temp[2] = temp[2] + 25f;
		else
			temp[2] = temp[2] + num2;
		
		temp[0] = temp[0] *50;
		temp[1] = temp[1] *5;
		temp[2] = temp[2] *2;
		
		return temp;
	}
	void CollectionMushRoomPair(int num1, int num2)
	{
		float[] temp = new float[3];
		temp = CollectionPairAchievement(num1, num2);
	}
	void CollectionChickPair(int num1, int num2)
	{
		float[] temp = new float[3];
		temp = CollectionPairAchievement(num1, num2);
	}
	void CollectionFishPair(int num1, int num2)
	{
		float[] temp = new float[3];
		temp = CollectionPairAchievement(num1, num2);
	}
	void PostLeadBoard()
	{
	}

	void SaveGame()
	{
	}
	
	
}
