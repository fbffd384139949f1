/*
 * Tracks the player's coin stock and runs the coins on the table. A pool of inactive regular coins
 * is filled at start, handed out by AddCoin, ThrowCoin and the rain methods, and returned by
 * HideCoin. Each frame, Update grants timed coins, updates the best owned total, clears short fall
 * flags, turns a finished drop streak into a special coin through RandomType and ChangeCoin, and
 * runs any pending specialDrop effect. A repeating timer moves coins from myCoinNum into
 * coinUseable, and both properties write to the saved player data and notify the UI. A second,
 * tag-based path records coin tags in arrUseable and arrOnTable, which ChooseTheCoin and
 * AddNewSpecailCoin search.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class coin_counter : MonoBehaviour {
	/// <summary>
	/// Backing field for myCoinNum; Start replaces this starting value with the saved player coin
	/// count.
	/// </summary>
	public int CoinNum = 35;
	public const int coinTypeNumber = 18;
	/// <summary>
	/// Backing field for coinUseable, the coins ready to throw; RegenerateUseableCoin refills it up
	/// to 5 from myCoinNum.
	/// </summary>
	public int mCoinUseable = 4;
	public int tableCoinNum = 45;
	public bool liteVersion;
	public bool iPadVersion;
	public GameObject CoinRoot;
	private DataPlayerController ScriptDataPlayerController;

	//coin properties
	public int maxOwned;
	public int spiderCoinNum;
	public int treeCoinNum;
	public int iceCoinNum;
	public int dreamingCoinNum;
	public int bambooCoinNum;
	public int gotCoinNum;
	public int gotSpecialCoinNum;
	public int thrownCoinNum;
	public int sideDroppedCoin;
	public int DropCount;
	public float LastCoinDropX;
	public float deltaDropTime;
	public int deltaDropTimeCons = 200;
	public float lastDropTime;
	public float lastDropPos;
	public float firstDropTime;
	public int coinTotalDeltaTime;
	/// <summary>
	/// Whole seconds left until the next timed coin, clamped at zero by AddTotalCoin.
	/// </summary>
	public float timeToSystemRegen;
	public float coinUseableDeltaTime = 1.0f;
	public int coinTotalGetNum = 1;
	public int coinTotalOfflineDeltaTime = 599;
	/// <summary>
	/// AddTotalCoin grants timed coins only while myCoinNum is below this cap.
	/// </summary>
	public int maxRegenCoin = 40;
	private float lastUseableTime;
	/// <summary>
	/// Time.time of the last timed grant; the countdown in AddTotalCoin is measured from it.
	/// </summary>
	public float lastTotalTime;

	public List<Transform> CoinListInScene = new List<Transform>();
	/// <summary>
	/// arrOnTable holds the tag strings of coins placed by the Instantiate-based AddCoin overloads;
	/// arrUseable is used as a stack of tags, and PopArrUseable takes from its end.
	/// </summary>
	public ArrayList arrOnTable = new ArrayList();
	public ArrayList arrUseable = new ArrayList();
	public ArrayList tableSpecailCoinTag = new ArrayList();
	public ArrayList tableSpecailCoinType = new ArrayList();
	public ArrayList tableSpecailCoinPosition = new ArrayList();
	private coin_property scriptCoinProp;
	private collection_counter scriptCollectionCounter;
	private scene_control scriptSceneControl;
	private texture_manager scriptTextureManager;
	private spider_control scriptSpiderControl;
	public int specialDrop;
	public bool sideFall;
	public float sideFallPos;
	public float sideFallTime;
	public bool expFall;
	public float expFallPos;
	public float expFallTime;
	public bool regen;
	public float regenTime;
	public float regenPos;
	public float newCoinTime;

	//audio
	public AudioSource audNewSpecialCoin;
	public AudioSource audIceCoin;
	public AudioSource audAddtionalCoin;

	/// <summary>
	/// Per-type tables indexed by coin type, where index 0 is the regular coin; ChangeCoin reads
	/// value, score and texture from them by type.
	/// </summary>
	public Int32[] targetCoinValue = new Int32[18];
	public Int32[] targetScoreValue = new Int32[18];
	public Texture[] coinTexture = new Texture[18];
	public Int32[] specialCoinNum = new Int32[18];
	/// <summary>
	/// Counts how many times ChangeCoin has applied each type of 6 or above.
	/// </summary>
	public Dictionary<Int32 ,Int32> SpecailCoinNumDic = new Dictionary<Int32, Int32>();
	/// <summary>
	/// Flags for three timed effects: index 0 is cleared by IceOver, 1 by DreamingOver and 2 by
	/// BambooOver. ReturnToSwitch runs only when all three are zero.
	/// </summary>
	private Int32[] specialSceneOn = new Int32[3];
	/// <summary>
	/// Coin type numbers pushed by TreeCoinDrop and ReturnToSwitch; Start creates the stack.
	/// </summary>
	public Stack gotCoinArr;
	public int rateCoinNum;
	public bool rated = false;
 
	public int isBoughtWinter = 0;
	public int isBoughtDreaming = 0;
	public int isBoughtBamboo = 0;
	public AudioSource audNoCoin;

	private Quaternion ro;
	private Vector3 po;
	public GameObject prefabCoin;
	public GameObject objTree;
	public bool treeActived;
	public float treeBeginTime;
	public bool treeSoundPlayed;
	public bool nextIsHuge;
	public bool hugeCoinThrown;
	public bool hugeCoinCollided;
	public bool tongueLong;
	public GameObject objFace;
	public AudioSource audTongue;
	public bool kingCoinDrop;
	public GameObject objPaw;
	public float kingBeginTime;
	public AudioSource audKingCoin;
	public GameObject objButtomCollider;
	public float iceBeginTime;
	public GameObject objTable;
	public GameObject objTongue;
	public GameObject objPawLeft;
	public GameObject objPawRight;
	public GameObject objBasketCheck;
	public GameObject objBasket;
	private basket_check scriptBasketCheck;
	public int boughtIce;
	public bool speedActived;
	public float speedBeginTime;
	public int rememberDeltaTime;
	public bool allGenerated;
	public GameObject clone;
	public bool spiderIsReady;
	public bool showSpiderHelper;
	public GameObject objSpider;
	public AudioSource audSpider;
	public int lastDreamingCoinNum;
	public AudioSource audDreamingBegin;
	public AudioSource audBambooBegin;
	private int choosingCounter;
	public bool isDiscActive;
	public bool isDemonActive;
	public GameObject prefabRegular;
	public GameObject prefabHuge;
	private Vector3 _po;
	private Quaternion _ro;
	public float releaseTime;
	private coin_shaking scriptCoinShaking;
	public static coin_counter Instance;
	public GameObject objCollectionMenu;
	private coin_property scriptCoinProperty;
	private bool waitingForShakingEnd;
	public AudioSource audErr;
	public AudioSource audHuge;
	private DataCoin _DataCoin;
	private bool isHuge;
	private GameObject _Coinobj;
	private coin_property _CoinProPerty;
	private int _RandomNum;
	public int treeTime = 20;
	public float iceTime = 20f;
	public int speedTime = 60;
	public float dreamTimeInterval = 60f;
	public float dreamingTime = 125f;
	public float bambooTimeInterval = 60f;
	public float bambooTime = 125f;
	
	/// <summary>
	/// The setter acts only on a real change. It saves the value as the player's Coin and sends
	/// ChangeCoinNum with the value as a string, so assigning the same number sends no UI event.
	/// </summary>
	public int myCoinNum {
		get{
			return CoinNum;	
		}
		set{
			if(CoinNum!= value)
			{
				CoinNum = value;
				DataPlayerController.getInstance().getDataPlayer().Coin = value;
				UIManager.UIEventNotify(UIEventType.ChangeCoinNum,new UIEventParam(value.ToString()));
			}
		}
	}
	
	/// <summary>
	/// Unlike myCoinNum, this setter always saves CoinUsed and notifies the UI, even when the value
	/// is unchanged.
	/// </summary>
	public int coinUseable {
		get{
			return mCoinUseable;	
		}
		set{
			mCoinUseable = value;
			DataPlayerController.getInstance().getDataPlayer().CoinUsed = mCoinUseable;
			UIManager.UIEventNotify(UIEventType.CoinUseable,new UIEventParam(mCoinUseable));
		}
	}
	
	/// <summary>
	/// Length of the current drop streak. The setter shows a combo only when a nonzero streak is
	/// reset to zero. For example, 3 → 0 sends combo level 3, and 7 → 0 sends level 5 and plays
	/// GameAniType.KuaiSuZhaYanJing. Increments never notify.
	/// </summary>
	public int dropCount{
		get{
			return DropCount;	
		}
		set{
			if(DropCount != value && value ==0)
			{
				Debug.Log(DropCount);
				if(DropCount == 1){
					Debug.Log("nice");
					UIManager.UIEventNotify(UIEventType.ShowComBo,new UIEventParam(1));
				}else if(DropCount == 2){
					Debug.Log("good");
					UIManager.UIEventNotify(UIEventType.ShowComBo,new UIEventParam(2));
				}else if(DropCount == 3){
					Debug.Log("cool");
					UIManager.UIEventNotify(UIEventType.ShowComBo,new UIEventParam(3));
				}else if(DropCount == 4){
					Debug.Log("great");
					UIManager.UIEventNotify(UIEventType.ShowComBo,new UIEventParam(4));
				}else if(DropCount >= 5){
					Debug.Log("perfect");
					UIManager.UIEventNotify(UIEventType.ShowComBo,new UIEventParam(5));
					scene_control.Instance.CurrGameLevel.PlayAnimation(GameAniType.KuaiSuZhaYanJing);
				}
			}
			// Stored last, because the combo level above is read from the previous streak length.
			DropCount  = value;
		}
	}

	/// <summary>
	/// Sets the static Instance and caches scene_control from the same GameObject before any Start
	/// runs.
	/// </summary>
	void Awake () {
		Instance = this;
		scriptSceneControl = GetComponent<scene_control>();
	}

	/// <summary>
	/// Order matters here. The pool is filled before anything can request a coin. Loading the saved
	/// counts through the properties also pushes them to the UI. The refill timer starts at once
	/// and repeats every coinUseableDeltaTime seconds (1 s by default).
	/// </summary>
	void Start () {
		Instance = this;
		CreateCoin();
		ScriptDataPlayerController = DataPlayerController.getInstance();
		DataPlayer _DataPlayer= ScriptDataPlayerController.getDataPlayer();
		myCoinNum = _DataPlayer.Coin;
		coinUseable = _DataPlayer.CoinUsed;
		
		scriptCollectionCounter = GetComponent<collection_counter>();
		scriptTextureManager = GetComponent<texture_manager>();
		scriptSpiderControl = objSpider.GetComponent<spider_control>();
		// Points the forward axis straight up; BounsCoin passes this rotation to the tag-based
		// AddCoin.
		ro = Quaternion.LookRotation(new Vector3(0, 1, 0));
		gotCoinArr = new Stack();
		
		_DataCoin = DataCoinController.getInstance ().getDataCoin();
		
		// Sets rated when the collected count already exceeds rateCoinNum at start.
		if(gotCoinNum>rateCoinNum){
			rated = true;
		}
		lastDreamingCoinNum = thrownCoinNum;
		InvokeRepeating("RegenerateUseableCoin",0,coinUseableDeltaTime);
		scriptCoinShaking = GetComponent<coin_shaking>();
		_ro = Quaternion.LookRotation(Vector3.up,new Vector3(1,1,0));
		// Update treats a streak as finished once this many seconds pass after lastDropTime.
		deltaDropTime = 0.8f;
	}



	/// <summary>
	/// Adds 100 inactive regular coins to _DeadCoin, tagged COIN on layer 11; GetCoin accepts only
	/// children with that tag. Each call grows the pool by 100, and it runs again whenever the pool
	/// is empty.
	/// </summary>
	private void CreateCoin()
	{
		for(int i=0;i<100;++i)
		{
			 _Coinobj = UnityEngine.Object.Instantiate(prefabRegular) as GameObject;
			 _Coinobj.SetActive(false);
			 _Coinobj.tag = "COIN";
			 _Coinobj.layer = 11;
			 _DeadCoin.Add(_Coinobj);
		}
	}
	
	/// <summary>
	/// _DeadCoin holds inactive pooled coins and _LiveCoin the active ones. A coin moves to the
	/// live list in AddCoin, ThrowCoin and ThrowRandomCoin, and back in HideCoin.
	/// </summary>
	private List<GameObject> _DeadCoin = new List<GameObject>();
	private List<GameObject> _LiveCoin = new List<GameObject>();
	/// <summary>
	/// Takes the first pooled coin, places it at pos with Euler angles ro, and parents it under
	/// CoinRoot. A Type above 0 is applied through ChangeCoin. Otherwise the coin is reset to the
	/// regular-coin values.
	/// </summary>
	public GameObject AddCoin(Vector3 pos,Vector3 ro,int Type)
	{
		_Coinobj = GetDeadCoin();
		_DeadCoin.Remove(_Coinobj);
		 _Coinobj.transform.position = pos;
		 _Coinobj.transform.rotation = Quaternion.Euler(ro);
		_Coinobj.gameObject.SetActive(true);
		_LiveCoin.Add(_Coinobj);
		_Coinobj.transform.parent = CoinRoot.transform;
		// Clears velocity so a reused coin does not keep the motion it had before it was hidden.
		_Coinobj.GetComponent<Rigidbody>().velocity = Vector3.zero;
		_Coinobj.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		if(Type >0)
		{
			ChangeCoin(_Coinobj,Type);
			// A type equal to coinTypeNumber is the huge coin: it is drawn at double scale and
			// sets hugeCoinThrown.
			if(Type == coinTypeNumber)
			{

				_Coinobj.transform.localScale = new Vector3(2f,2f,2f);	
				hugeCoinThrown = true;
			}
		}
		else
		{
			// HideCoin restores a special coin's texture and scale but not its coinType, coinValue
			// or scoreValue, so these are reset here.
			coin_property _CoinProperty = _Coinobj.GetComponent<coin_property>();
			_CoinProperty.coinType =0;
			_CoinProperty.coinValue = targetCoinValue[0];
			_CoinProperty.scoreValue = targetScoreValue[0];
		}
		return _Coinobj;
	}

	/// <summary>
	/// Returns the first pooled coin without removing it, so each caller must remove it from
	/// _DeadCoin itself. An empty pool is refilled with another 100 first.
	/// </summary>
	GameObject GetDeadCoin ()
	{
		if(_DeadCoin.Count ==0)
		{
			CreateCoin();
		}
		return _DeadCoin[0];

	}

	/// <summary>
	/// Launches a pooled regular coin from x in -10..9 (the int Range excludes 10), height 20, z
	/// -47. The force is (target − start) × 1.8. For example, x = 4 gives (-4, 25, 47) × 1.8 =
	/// (-7.2, 45, 84.6).
	/// </summary>
	public void ThrowCoin()
	{
		_Coinobj = GetDeadCoin();
		_DeadCoin.Remove(_Coinobj);
		_ThrowCoinPosX = UnityEngine.Random.Range(-10,10);
		_ThrowCoinPos = new Vector3(_ThrowCoinPosX,20,-47);
		_Coinobj.transform.rotation = Quaternion.LookRotation(Vector3.up);
		_Coinobj.gameObject.SetActive(true);
		_LiveCoin.Add(_Coinobj);
		_Coinobj.transform.parent = CoinRoot.transform;
		_Coinobj.GetComponent<Rigidbody>().velocity = Vector3.zero;
		_Coinobj.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		// The position is set after activation and parenting, just before the force is applied.
		_Coinobj.transform.position = _ThrowCoinPos; 
		_Force = _Taget - _ThrowCoinPos;
		_Coinobj.GetComponent<Rigidbody>().AddForce (_Force*1.8f);
	}
	private float _ThrowCoinPosX;
	private Vector3 _ThrowCoinPos;
	private Vector3 _Force;
	private Vector3 _Taget = new Vector3(0,45,0);
	/// <summary>
	/// Same launch as ThrowCoin, then turns the coin into a random type from 2 to 12 (the int Range
	/// excludes 13).
	/// </summary>
	public void ThrowRandomCoin()
	{
		_Coinobj = GetDeadCoin();
		_DeadCoin.Remove(_Coinobj);
		_ThrowCoinPosX= UnityEngine.Random.Range(-10,10);
		_ThrowCoinPos = new Vector3(_ThrowCoinPosX,20,-47);
		_Coinobj.transform.rotation = Quaternion.LookRotation(Vector3.up);
		_Coinobj.gameObject.SetActive(true);
		_LiveCoin.Add(_Coinobj);
		_Coinobj.transform.parent = CoinRoot.transform;
		_Coinobj.GetComponent<Rigidbody>().velocity = Vector3.zero;
		_Coinobj.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		_Coinobj.transform.position = _ThrowCoinPos; 
		_Force = _Taget - _ThrowCoinPos;
		_Coinobj.GetComponent<Rigidbody>().AddForce (_Force*1.8f);
		ChangeCoin(_Coinobj,UnityEngine.Random.Range(2,13));
	}

	void Update () {	
		AddTotalCoin();
		if (maxOwned < myCoinNum + coinUseable) {
			maxOwned = myCoinNum + coinUseable;
		}
		
		if (sideFall) {
			// sideFall clears 2 seconds after sideFallTime, and expFall 1.5 seconds after
			// expFallTime.
			if (Time.time - 2 > sideFallTime) {
				sideFall = false;
			}
		}
		
		if (expFall) {
			if (Time.time - 1.5f > expFallTime) {
				expFall = false;
			}
		}
		// A streak in progress ends once deltaDropTime passes without a new drop; NewSpecailCoin
		// then resolves it and resets dropCount.
		if (dropCount != 0) {
			if (Time.time - lastDropTime > deltaDropTime) {
				NewSpecailCoin ();
			}
		}
		SpecialAction ();
	}

	public bool acceptNewCoin = true;
	/// <summary>
	/// For each of Num coins, draws an index from 0 to arrOnTable.Count − 2 (the int Range excludes
	/// its maximum) and redraws while the index equals Type. It then lets ChooseTheCoin find a
	/// regular coin from that point and converts it to Type. Num of zero or less does nothing.
	/// </summary>
	public void AddNewSpecailCoin(int Num,int Type){
		if(Num <= 0){
			return;
		}			
		for(int i =0;i<Num;i++){
			int coinIndex = UnityEngine.Random.Range(0,arrOnTable.Count - 1);
			while(coinIndex == Type){
				coinIndex = UnityEngine.Random.Range(0,arrOnTable.Count - 1);
			}
			// Reset for each pick, so every pick gets its own budget of ten retries in
			// ChooseTheCoin.
			choosingCounter = 0;
			GameObject newCoin = ChooseTheCoin(coinIndex,arrOnTable);
			ChangeCoin(newCoin,Type);
		}
	}
		
		
	/// <summary>
	/// Picks a random child of CoinRoot and keeps drawing again recursively until it finds one
	/// tagged COIN with z of -6.5 or more. It returns null only when the child it drew is null.
	/// </summary>
	GameObject GetCoin()
	{
		
		int i = UnityEngine.Random.Range(0,CoinRoot.transform.GetChildCount());
		GameObject obj = CoinRoot.transform.GetChild(i).gameObject;
		if(obj == null )
		{
			return null;
		}
		else if(obj.transform.position.z<-6.5f ||obj.tag!="COIN")
		{
			obj =GetCoin();		
		}
		return obj;
		
		
	}




	/// <summary>
	/// A streak of 2 or more converts a random table coin into RandomType(dropCount); a streak of 1
	/// only resets. Each path ends with dropCount = 0, which goes through the setter and shows the
	/// combo.
	/// </summary>
	public void NewSpecailCoin(){
		
		if(dropCount > 1 )
		{
			int type = RandomType(dropCount);
			GameObject obj = GetCoin();
			
			if(obj ==null)
			{
				dropCount = 0;
				return;
			}
			
			ChangeCoin(obj,type);
		}	
		dropCount = 0;
	}
	float _CoinRainX;
	float _CoinRainZ;
	Vector3 _CoinRainPos;
	public float CoinRainY;
	/// <summary>
	/// Drops one regular pooled coin at x -8..7, z -10..11 (int ranges) and height CoinRainY.
	/// </summary>
	void CoinDrop()
	{
		_CoinRainX = UnityEngine.Random.Range(-8,8);
		_CoinRainZ = UnityEngine.Random.Range(-10,12);
		_CoinRainPos = new Vector3(_CoinRainX,CoinRainY,_CoinRainZ);
		AddCoin(_CoinRainPos,Vector3.zero,0);
	}
	
	/// <summary>
	/// Schedules turn × num drops, with drop j of turn i at 0.5·i + 0.2·j seconds. For example,
	/// turn 2 and num 3 give 0, 0.2, 0.4, 0.5, 0.7, 0.9. With num above 3 the turns overlap,
	/// because 0.2 × 3 exceeds 0.5.
	/// </summary>
	public void CoinRain(int turn,int num)
	{
		for(int  i = 0;i<turn;i++)
		{
			 
			for(int j =0;j<num;j++)
			{
				Invoke("CoinDrop",(0.5f*i + 0.2f * j));

			}
		}
	}
	
	
	float _KingCoinRainX;
	float _KingCoinRainZ;
	Vector3 _KingCoinRainPos;
	/// <summary>
	/// Like CoinDrop but with z 10..15. DreamingOver cancels any KingCoinDrop calls still pending.
	/// </summary>
	void KingCoinDrop()
	{
		
		_KingCoinRainX = UnityEngine.Random.Range(-8,8);
		_KingCoinRainZ = UnityEngine.Random.Range(10,16);
		_KingCoinRainPos = new Vector3(_KingCoinRainX,CoinRainY,_KingCoinRainZ);
		AddCoin(_KingCoinRainPos,Vector3.zero,0);

	}
	
	public void KingCoinRain(int turn,int num)
	{
		for(int  i = 0;i<turn;i++)
		{
			 
			for(int j =0;j<num;j++)
			{
				Invoke("KingCoinDrop",(0.5f*i + 0.2f * j));

			}
		}
	}
	
	
	
	/// <summary>
	/// Refills the ready coins to 5 from the stock. For example, coinUseable 2 and myCoinNum 10
	/// gives need min(3, 10) = 3, leaving 5 and 7. With myCoinNum 1, only 1 moves.
	/// </summary>
	private void RegenerateUseableCoin()
	{
		if (coinUseable < 5)
		{
			if(myCoinNum>0)
			{
				int coinNeed = Mathf.Min(5-coinUseable, myCoinNum);
				if(coinNeed >0) {
					coinUseable += coinNeed;
				}
				myCoinNum-=coinNeed;
			}
		}
	}
	
	/// <summary>
	/// Notifies UpdateCoinTime only when the value changes; since AddTotalCoin rounds up to whole
	/// seconds, this happens about once per second.
	/// </summary>
	public float TimeToSystemRegen_temp
	{
		get{
			return timeToSystemRegen_temp;
		}set{
			if(timeToSystemRegen_temp != value)
			{
				timeToSystemRegen_temp = value;
				UIManager.UIEventNotify(UIEventType.UpdateCoinTime,new UIEventParam(timeToSystemRegen_temp.ToString()));
			}
		}
	}
	
	float timeToSystemRegen_temp;

	/// <summary>
	/// Counts down coinTotalDeltaTime seconds from lastTotalTime. For example, with 60,
	/// lastTotalTime 100 and Time.time 130.2, ceil(29.8) = 30. At zero it grants coinTotalGetNum
	/// coins if the stock is under maxRegenCoin.
	/// </summary>
	private void AddTotalCoin()
	{
		TimeToSystemRegen_temp = Mathf.Ceil(coinTotalDeltaTime - Time.time + lastTotalTime);
		if (TimeToSystemRegen_temp < 0)
		{
			TimeToSystemRegen_temp=  0;	
		}
		timeToSystemRegen = TimeToSystemRegen_temp;
		if (timeToSystemRegen == 0) {
			if (myCoinNum < maxRegenCoin) {
				myCoinNum += coinTotalGetNum;
			}
			// The timer restarts and the sound plays even when the cap stops the grant.
			lastTotalTime = Time.time;
			audAddtionalCoin.Play();
		}
	}
	
	/// <summary>
	/// Looks up a live object by the tag stored at arr[targetCoinIn] and walks forward until one
	/// has the regular score value. A missing object or missing coin_property restarts the search
	/// at a random index. After more than ten restarts it returns null. If no regular coin is
	/// found, the last object examined is returned.
	/// </summary>
	public GameObject ChooseTheCoin(int targetCoinIn,ArrayList arr)
	{
				int i;
				GameObject _tartetCoinInstance =  null;
				if (choosingCounter > 10) {
						return null;
				}
		
				for (i=0; i<arr.Count; i++) {
			
						// An index past the end starts over at 0, and this restart does not count
						// against choosingCounter.
						if (targetCoinIn > arr.Count - 1) {
								return ChooseTheCoin (0, arr);
						}
						
						_tartetCoinInstance = GameObject.FindWithTag (arr.ToArray () [targetCoinIn].ToString ());
						int new_arr_cell;
						if (_tartetCoinInstance == null) {
								// The random restart index is drawn from arrOnTable's size,
								// whatever list was passed in as arr.
								new_arr_cell = UnityEngine.Random.Range (0, arrOnTable.Count - 1);
								choosingCounter++;
								return ChooseTheCoin (new_arr_cell, arr);
						}
			
						scriptCoinProp = _tartetCoinInstance.GetComponent<coin_property> ();
						if (scriptCoinProp == null) {
								new_arr_cell = UnityEngine.Random.Range (0, arrOnTable.Count - 1);
								choosingCounter++;
								return ChooseTheCoin (new_arr_cell, arr);
						}
						// Only a coin still worth the regular score (type 0) is accepted for
						// conversion.
						if (scriptCoinProp.scoreValue == targetScoreValue [0]) {
								break;
						} else {
								if (targetCoinIn < arr.Count) {				
										targetCoinIn = targetCoinIn + 1;
								} else {
										targetCoinIn = 0;
								}
						}
				}
				return _tartetCoinInstance;
	}

	/// <summary>
	/// Applies targetType's texture, value and score at scale 1.2, and counts types 6 and above in
	/// SpecailCoinNumDic. For types below coinTypeNumber it attaches a ChangCoinPre instance as a
	/// child at the coin's origin. A null target is ignored.
	/// </summary>
	public void ChangeCoin(GameObject targetCoinInstance,int targetType)
	{
		if(targetCoinInstance ==null )
		{
			return;
		}
		scriptCoinProp = targetCoinInstance.GetComponent<coin_property>();
		targetCoinInstance.transform.localScale = new Vector3(1.2F,1.2F,1.2F);
		targetCoinInstance.GetComponent<Renderer>().material.SetTexture("_MainTex",coinTexture[targetType]);
		
		scriptCoinProp.coinType = targetType;
		scriptCoinProp.coinValue = targetCoinValue[targetType];
		scriptCoinProp.scoreValue = targetScoreValue[targetType];
		if(targetType >=6)
		{
			if(SpecailCoinNumDic.ContainsKey(targetType))
			{
				SpecailCoinNumDic[targetType]++;
			}
			else{
				SpecailCoinNumDic.Add(targetType,1);
			}
		}
		
		// The sound is skipped during the first second of play.
		if (Time.time>1) {
			audNewSpecialCoin.Play();
		}
		if(targetType<coinTypeNumber){
		GameObject _paint = Instantiate(ChangCoinPre, Vector3.zero,Quaternion.Euler(Vector3.zero)) as GameObject;
			_paint.transform.parent = targetCoinInstance.transform;
		_paint.transform.localPosition = Vector3.zero;
		}
		
	}


	public GameObject ChangCoinPre;
	/// <summary>
	/// For a streak of 2: t &lt; 0.1 → 1, &lt; 0.2 → 2, &lt; 0.6 → 3, &lt; 0.9 → 4, else 5. For 3
	/// or more, the table below picks 6–17, where 8, 12, 13 and 16 have narrower bands. Any other
	/// count gives 0. The parameter hides the dropCount property.
	/// </summary>
	public int RandomType (int dropCount) {
		float t = UnityEngine.Random.value;
		int r = 0;
		if (dropCount == 2) {
			if (t < 0.1f) {
				r = 1;
			} else {
				if (t >= 0.1f && t < 0.2f) {
					r = 2;
				} else {
					if (t >= 0.2f && t < 0.6f) {
						r = 3;
					} else {
						if (t >= 0.6f && t < 0.9f) {
							r = 4;
						} else {
							r = 5;
						}
					}
				}
			}
		}
		if (dropCount >= 3) {
						if (t < 0.11f) {
								r = 6;
						} else {
								if (t >= 0.11f && t < 0.22f) {
										r = 7;
								} else {
										if (t >= 0.22f && t < 0.28f) {
												r = 8;
										} else {
												if (t >= 0.28f && t < 0.39f) {
														r = 9;
												} else {
														if (t >= 0.39f && t < 0.5f) {
																r = 10;
														} else {
																if (t >= 0.5f && t < 0.61f) {
																		r = 11;
																} else {
																		if (t >= 0.61f && t < 0.72f) {
																				r = 14;
																		} else {
																				if (t >= 0.72f && t < 0.83f) {
																						r = 15;
																				} else {
																						if (t >= 0.83f && t < 0.87f) {
																								r = 12;
																						} else {
																								if (t >= 0.87f && t < 0.91f) {
																										r = 13;
																								} else {
																										if (t >= 0.91f && t < 0.95f) {
																												r = 16;
																										} else {
																												r = 17;
																										}
																								}
																						}
																				}
																		}
																}
														}
												}
										}
								}
						}
		}
		
		// Two independent draws for special results: a 4% chance forces type 10, then a separate
		// 4% chance forces 12. When both hit, 12 wins.
		if (r > 5) {
			if (UnityEngine.Random.value < 0.04f) {
				r = 10;
			} 
			if (UnityEngine.Random.value > 0.96f) {
				r = 12;
			}
		}
		return r;
	}
	
	/// <summary>
	/// Runs the effect for the pending specialDrop type once, then clears it to 0. Types 10, 15, 16
	/// and 17 change scene unless that scene is already current. While UIManager.OnSceneUI is set
	/// they return before the clear, so the request stays pending and is retried on the next frame.
	/// </summary>
	void SpecialAction () {
// special coin actions
		if (specialDrop == 6) {
			scriptSceneControl.MoreCoin();
		}
		if (specialDrop == 7) {
			scriptSceneControl.TreeUp();
		}
		if (specialDrop == 8) {
			BigCoin();
		}
		if (specialDrop == 9) {
			scene_control.Instance.LongTongue();
			audTongue.Play();
		}
		if (specialDrop == 10) {
			if(UIManager.OnSceneUI)
			{
				return;
			}
			if(scene_control.CurrSceneType!=SceneType.SouthPole)
			{
				scriptSceneControl.ChangeSceneForItem(SceneType.SouthPole);
			}
		}
		if (specialDrop == 11) {
			scriptSceneControl.SeepTongue();
		}
		if (specialDrop == 12) {
			scriptSceneControl.CoinShaking();
		}
		if (specialDrop == 13) {
			scriptSceneControl.Four();
		}
		if (specialDrop == 14) {
			scriptSceneControl.SpiderStart();
		}
		if (specialDrop == 15) {
			if(UIManager.OnSceneUI)
			{
				return;
			}
			if(scene_control.CurrSceneType!=SceneType.Tomb)
			{
				scriptSceneControl.ChangeSceneForItem(SceneType.Tomb);
			}
		}
		if (specialDrop == 16) {
			if(UIManager.OnSceneUI)
			{
				return;
			}
			if(scene_control.CurrSceneType!=SceneType.City)
			{
				scriptSceneControl.ChangeSceneForItem(SceneType.City);
			}
		}
		if(specialDrop == 17){
			if(UIManager.OnSceneUI)
			{
				return;
			}
			if(scene_control.CurrSceneType!=SceneType.RedLotus)
			{	
				scriptSceneControl.ChangeSceneForItem(SceneType.RedLotus);	
			}
		}
		specialDrop = 0;
	}
	
	private void TreeCoinDrop () {
		gotCoinArr.Push(7);
	}
	
	/// <summary>
	/// Restores friction 0.15 on the bottom collider and the switch textures. If no other timed
	/// effect is still on, it calls ReturnToSwitch.
	/// </summary>
	void IceOver () {
		specialSceneOn[0] = 0;
		objButtomCollider.GetComponent<Collider>().material.dynamicFriction = 0.15f;
		objButtomCollider.GetComponent<Collider>().material.staticFriction = 0.15f;
		SubstitudeTextureBack();
		if (specialSceneOn[0] == 0 && specialSceneOn[1] == 0 && specialSceneOn[2] == 0) {
			ReturnToSwitch();
		}
	}
	
	void DreamingOver () {
		specialSceneOn[1] = 0;
		CancelInvoke("KingCoinDrop");
		SubstitudeTextureBack();
		if (specialSceneOn[0] == 0 && specialSceneOn[1] == 0 && specialSceneOn[2] == 0) {
			ReturnToSwitch();
		}
	}
	
	void BambooOver () {
		specialSceneOn[2] = 0;
		CancelInvoke("TreeCoinDrop");
		SubstitudeTextureBack();
		if (specialSceneOn[0] == 0 && specialSceneOn[1] == 0 && specialSceneOn[2] == 0) {
			ReturnToSwitch();
		}
	}
	
	/// <summary>
	/// Puts the switch textures back on the table, tongue, paws, tree, face and basket. The tree is
	/// enabled for its texture and disabled again unless treeActived.
	/// </summary>
	void SubstitudeTextureBack () {
		objTable.GetComponent<Renderer>().material.mainTexture = scriptTextureManager.texGroundSwitch;
		objTongue.GetComponent<Renderer>().material.mainTexture = scriptTextureManager.texGroundSwitch;
		objPawLeft.GetComponent<Renderer>().material.mainTexture = scriptTextureManager.texGroundSwitch;
		objPawRight.GetComponent<Renderer>().material.mainTexture = scriptTextureManager.texGroundSwitch;
		objTree.active = true;
		objTree.GetComponent<Renderer>().material.mainTexture = scriptTextureManager.texGroundSwitch;
		scriptTextureManager.texHead = scriptTextureManager.texHeadSwitch;
		objFace.GetComponent<Renderer>().material.mainTexture = scriptTextureManager.texHeadSwitch[0];
		scriptTextureManager.texBasket = scriptTextureManager.texBasketSwitch;
		objBasket.GetComponent<Renderer>().material.mainTexture = scriptTextureManager.texBasket[0];
		if (treeActived == false) {
			objTree.active = false;
		}
	}
	
	/// <summary>
	/// Pushes the type for the first flagged entry of switchToScene: index 0 → 10, 1 → 16, 2 → 17.
	/// These are the numbers SpecialAction maps to SouthPole, City and RedLotus. Nothing is pushed
	/// if none is flagged.
	/// </summary>
	void ReturnToSwitch () {
		if (switchToScene[0] == 1) {
			gotCoinArr.Push(10);
		} else {
			if (switchToScene[1] == 1) {
				gotCoinArr.Push(16);	
			} else {
				if (switchToScene[2] == 1) {
					gotCoinArr.Push (17);
				}
			}
		}
	}

	
	public int[] switchToScene = new int[3];
	
	ArrayList GetArrUseable(){
		return arrUseable;	
	}
	
	/// <summary>
	/// Appends a tag and returns the new count.
	/// </summary>
	public	int PushArrUseable(object obj){
		arrUseable.Add(obj);
		return arrUseable.Count;
	}
	
	/// <summary>
	/// Removes and returns the last tag (last in, first out); on an empty list the indexer throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public object PopArrUseable(){
		object temp =arrUseable[arrUseable.Count - 1];
		arrUseable.RemoveAt(arrUseable.Count - 1);
		return temp;
	}
	
	public ArrayList GetArrOnTable(){
		return arrOnTable;	
	}
	
	public	int PushArrOnTable(object obj){
		arrOnTable.Add(obj);
		return arrOnTable.Count;
	}	
	
	/// <summary>
	/// Reads the flag with that name; any other name returns false.
	/// </summary>
	public bool GetStatu (string str) {
		if (str == "nextIsHuge") {
			return nextIsHuge;
		} else {
			if (str == "hugeCoinThrown") {
				return hugeCoinThrown;
			} else {
				return false;
			}
		}
	}
	
	int GetNum (string str) {
		if (str == "coinUseable") {
			return coinUseable;
		} else {
			if (str == "hugeCoinThrown") {
				return 1;
			} else {
				return 0;
			}
		}
	}
	
	/// <summary>
	/// Sets the flag with that name and returns boo whether or not the name matched.
	/// </summary>
	public bool SetStatu (string str, bool boo) {
		if (str == "nextIsHuge") {
			nextIsHuge = boo;
		} else {
			if (str == "hugeCoinThrown") {
				hugeCoinThrown = boo;
			}
		}
		return boo;
	}
	
	int SetNum (string str, int num) {
		return 0;
	}
	
	public void TableCoinNumAdd(){
		tableCoinNum ++;
	}
	
	void TableCoinNumSub(){
		tableCoinNum --;
	}
	
	void CoinUseableAdd() {
		coinUseable++;
	}
	
	void CoinUseableSub() {
		coinUseable--;
	}
	
	void ThrownCoinNumAdd() {
		thrownCoinNum++;	
	}
	
	public void CoinBought(int boughtNum){
		myCoinNum += boughtNum;
	}
	
	/// <summary>
	/// Range(0, 4) picks one of four cases: 8 regular coins, 4 of type 1, 6 of type 2, or 4 of
	/// RandomType(3). All use the tag-based AddCoin with rotation ro.
	/// </summary>
	public void BounsCoin(){
		Int32 i = UnityEngine.Random.Range(0,4);
		switch (i) {
		case 0:
			for (i = 0; i < 8; i++) {
				po = new Vector3(UnityEngine.Random.Range(-6f,6f),UnityEngine.Random.Range(23f,30f),UnityEngine.Random.Range(-2.4f,10.4f));
				AddCoin(prefabRegular,po,ro);				
			}
			break;
		case 1:
			for (i = 0; i < 4; i++) {
				po = new Vector3(UnityEngine.Random.Range(-6f,6f),UnityEngine.Random.Range(23f,30f),UnityEngine.Random.Range(-2.4f,10.4f));
				GameObject bonusCoin = AddCoin(prefabRegular,po,ro);
				ChangeCoin(bonusCoin,1);
			}
			break;
		case 2:
			for (i = 0; i < 6; i++) {
				po = new Vector3(UnityEngine.Random.Range(-6f,6f),UnityEngine.Random.Range(23f,30f),UnityEngine.Random.Range(-2.4f,10.4f));
				GameObject bonusCoin = AddCoin(prefabRegular,po,ro);
				ChangeCoin(bonusCoin,2);
			}
			break;
		case 3:
			for (i = 0; i < 4; i++) {
				po = new Vector3(UnityEngine.Random.Range(-6f,6f),UnityEngine.Random.Range(23f,30f),UnityEngine.Random.Range(-2.4f,10.4f));
				GameObject bonusCoin = AddCoin(prefabRegular,po,ro);
				ChangeCoin(bonusCoin,RandomType(3));
			}
			break;
		}
	}
	
	/// <summary>
	/// Bookkeeping for a throw: one fewer ready coin (saved and sent to the UI by the setter) and
	/// one more thrown.
	/// </summary>
	public void ChangeCount () {
		coinUseable--;
		thrownCoinNum++;
	}

	
	
	/// <summary>
	/// Spawns numberOfRegenCoin coins at x -4..3, y 23..29, z 15..19 with rotation _ro through the
	/// tag-based AddCoin.
	/// </summary>
	private void RegenCoin (int numberOfRegenCoin) {
		waitingForShakingEnd = false;
		for(int i =0;i<numberOfRegenCoin;i++)
		{
			_po = new Vector3((float)UnityEngine.Random.Range(-4,4),(float)UnityEngine.Random.Range(23,30),(float)UnityEngine.Random.Range(15,20));
			AddCoin(prefabRegular,_po,_ro);
		}
	}
	
	int numberOfRegenCoin = 8;
	
	
	/// <summary>
	/// Instantiates prefabRegular at po and ro and gives it the tag popped from arrUseable. It
	/// records that tag in arrOnTable, increments tableCoinNum and stamps newCoinTime.
	/// </summary>
	public GameObject AddCoin (GameObject prefabCoin, Vector3 po, Quaternion ro) {
		GameObject instantiatedCoin;
		instantiatedCoin = GameObject.Instantiate(prefabRegular, po, ro) as GameObject;
		instantiatedCoin.tag = PopArrUseable().ToString();
		PushArrOnTable(instantiatedCoin.tag);
		TableCoinNumAdd();
		newCoinTime = Time.time;
		return instantiatedCoin;
	}
	
	/// <summary>
	/// Replaces ro with a random up-facing rotation. A huge coin spawns 5 units higher from
	/// prefabHuge, clears nextIsHuge, sets hugeCoinThrown and plays audHuge; tagging and counting
	/// follow as in the overload above.
	/// </summary>
	private GameObject AddCoin (GameObject prefabCoin, Vector3 po, Quaternion ro, bool isHuge) {
		ro = Quaternion.LookRotation(Vector3.up,new Vector3(UnityEngine.Random.value,UnityEngine.Random.value,UnityEngine.Random.value));
		GameObject instantiatedCoin;
		if (isHuge) {
			po.y = po.y + 5;
			instantiatedCoin = GameObject.Instantiate(prefabHuge, po, ro) as GameObject;
			SetStatu("nextIsHuge",false);
			SetStatu("hugeCoinThrown",true);
			audHuge.Play();
		} else {
			instantiatedCoin = GameObject.Instantiate(prefabRegular, po, ro) as GameObject;
		}
		instantiatedCoin.tag = PopArrUseable().ToString();
		PushArrOnTable(instantiatedCoin.tag);
		TableCoinNumAdd();
		newCoinTime = Time.time;
		return instantiatedCoin;
	}
	
	/// <summary>
	/// Returns a coin to the pool. A special coin gets scale (1.1, 1.1, 1.0) and the regular
	/// texture back. Detaching it from CoinRoot keeps GetCoin from choosing it.
	/// </summary>
	public void HideCoin(coin_property coinproperty)
	{
		if(coinproperty.coinType>0)
		{
			coinproperty.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
			coinproperty.gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex",coinTexture[0]);
		}
			
		coinproperty.gameObject.transform.parent =null;
		coinproperty.gameObject.SetActive (false);
		_LiveCoin.Remove(coinproperty.gameObject);
		_DeadCoin.Add(coinproperty.gameObject.gameObject);
		
	}
	
	/// <summary>
	/// SpecialAction calls this for type 8. The isHuge AddCoin overload clears the flag through
	/// SetStatu.
	/// </summary>
	public void BigCoin(){
		nextIsHuge = true;
	}
}
