/*
 * Loads item definitions and collection parameters into ID-keyed dictionaries, answers per-ID
 * lookups from them, and spawns game objects by item type. Each resource is a text file with one
 * JSON object per line. Coins and items come from a pool: inactive copies of the coin prefab wait
 * in a dead list, and BCGameObjFactory moves one to the live list, then repositions, rescales and
 * retextures it; HideObj puts it back. Bears and collections are instantiated fresh.
 * InitWithGameWorld must run first, since it loads the coin prefab and creates the lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using JsonFx.Json;

public class BCObjManager : MonoBehaviour
{
	public Dictionary<int,BCCollectionInfo> CollectionParameterDic;
	
	/// <summary>
	/// Every Get lookup reads this dictionary, so an ID that is absent from the item config throws
	/// KeyNotFoundException.
	/// </summary>
	public Dictionary<int,BCObj> BCGameObjDic;
	
	/// <summary>
	/// Scratch slot shared by the factory's switch branches and the property stamping that follows
	/// them.
	/// </summary>
	private GameObject _Obj;
	
	/// <summary>
	/// Active pooled coins; GetLiveCoin and ChangeCoin search it, and HideObj moves entries back to
	/// _DeadCoinList.
	/// </summary>
	private List<GameObject> _LiveCoinList;
	
	/// <summary>
	/// Inactive coins waiting for reuse; CreateCoinList adds 60 at a time.
	/// </summary>
	private List<GameObject> _DeadCoinList;
	
	private GameObject _CoinObj;
	
	private GameObject _BCGameObjRoot;

	/// <summary>
	/// Prefab template that CreateCoinList clones.
	/// </summary>
	private GameObject _Coin;

	private GameObject _Collection;

	private BCGameObjectType _objType;

	private Texture _Tex;

	private BCGameObj _Property;
	
	private GameObject _BearCoinRoot;

	private Quaternion _CoinQuaternion = Quaternion.Euler(new Vector3(0, 0, 180));
	/// <summary>
	/// CollectionList
	/// </summary>
	public List<GameObject> CollectionList;

	/// <summary>
	/// Effect template added as a child of each collection that the factory creates.
	/// </summary>
	private GameObject _StarEffectObj;
	
	public void InitWithGameWorld (BCGameWorld World)
	{
		_BCGameObjRoot = World.CoinRoot;
		_StarEffectObj = World.GodStarObj;
		// Everything below depends on the item config; if that resource is missing, the lists and
		// the coin template stay null.
		if (LoadBCGameObjConfig ()) {
			LoadCollectionParam ();
			LoadCoin ();
			_DeadCoinList = new List<GameObject> ();
			_LiveCoinList = new List<GameObject> ();
			CollectionList = new List<GameObject> ();
			// Runs last because it needs both _Coin and the new _DeadCoinList.
			CreateCoinList ();
		}
	}
	
	/// <summary>
	/// 从资源读取金币
	/// </summary>
	private void LoadCoin ()
	{
		// Reloading destroys the previous template first.
		if (_Coin != null) {
			Destroy (_Coin);
		}
		_Coin = BCResourcesLoader.GetGameModRes ("JinBi") as GameObject;
		// Removes the entry from the loader's dictionary after fetching it; _Coin keeps the
		// reference that the pool clones.
		BCResourcesLoader.Instance.GameObjecResDic.Remove ("JinBi");
	}
	
	/// <summary>
	/// 根据物品的标记查询相应物品的价值
	/// </summary>
	/// <returns>The object vaule.</returns>
	/// <param name="id">object label.</param>
	public int GetObjVaule (int id)
	{
		return BCGameObjDic [id].Vaule;
	}
	/// <summary>
	/// 根据物品标记查询相应物品代表的经验值
	/// </summary>
	/// <returns>The object exp.</returns>
	/// <param name="id">object label.</param>
	public int GetObjExp (int id)
	{
		return BCGameObjDic [id].Exp;
	}
	/// <summary>
	/// 根据物品标记查询相应物品的等级
	/// </summary>
	/// <returns>The object level.</returns>
	/// <param name="id">object label.</param>
	
	public int GetObjLevel (int id)
	{
		return BCGameObjDic [id].Level;
	}
	/// <summary>
	/// 根据物品标记查询相应物品的图标
	/// </summary>
	/// <returns>The object icon.</returns>
	/// <param name="id">object label</param>
	public string GetObjIcon (int id)
	{
		return BCGameObjDic [id].Icon;
	}
	/// <summary>
	/// 根据物品标记查询相应物品的类型
	/// </summary>
	/// <returns>The object type.</returns>
	/// <param name="id">object label</param>
	public BCGameObjectType GetObjType (int id)
	{
		// Casts the stored int straight to the enum without checking that it names a member.
		return (BCGameObjectType)BCGameObjDic [id].Type;
	}
	/// <summary>
	/// 根据物品标记查询相应物品的材料名字
	/// </summary>
	public string GetModOrTextureName (int id)
	{
		return BCGameObjDic [id].Res;
	}
	/// <summary>
	/// 根据物品标记查询相应物品的名字
	/// </summary>
	public string GetObjName (int id)
	{
		return BCGameObjDic [id].Name;
	}
	/// <summary>
	/// 根据蛋糕ID返回当前类型蛋糕的加速进度
	/// </summary>
	/// <returns>The collection parameter1.</returns>
	public int GetCollectionParam1 (int id)
	{
		// Truncates toward zero, so a parameter of 2.7 returns 2; GetCollectionPatam1Float returns
		// the unrounded value.
		return (int)CollectionParameterDic [id].parameter1;
	}

	public float GetCollectionPatam1Float (int id)
	{
		return CollectionParameterDic [id].parameter1;
	}

	/// <summary>
	/// 根据蛋糕ID返回当前蛋糕掉概率
	/// </summary>
	/// <returns>The collection parameter2.</returns>
	public float GetCollectionParam2 (int id)
	{
		return CollectionParameterDic [id].paramete2;
	}

	public float GetCollectionParam3 (int id)
	{
		return CollectionParameterDic [id].paramete3;
	}
	
	/// <summary>
	/// Returns false only when the BCObj resource is missing; otherwise it deserializes each line
	/// as one BCObj.
	/// </summary>
	private bool LoadBCGameObjConfig ()
	{
		TextAsset textasset = Resources.Load ("BCObj") as TextAsset;
		if (textasset == null) {
			return false;
		}
		BCGameObjDic = new Dictionary<int, BCObj> ();
		BCObj info;

		using (StreamReader r = new StreamReader(new MemoryStream(textasset.bytes))) {
			string json;
			while ((json = r.ReadLine()) != null) {
				info = JsonReader.Deserialize<BCObj> (json);
				// A duplicate ID in the file makes Add throw ArgumentException, which aborts the
				// load.
				BCGameObjDic.Add (info.ID, info);
			}
			return true;
		}
	}
	
	/// <summary>
	/// Uses the same one-object-per-line format as the item config, keyed by BCCollectionInfo.ID.
	/// </summary>
	private bool LoadCollectionParam ()
	{
		TextAsset textasset = Resources.Load ("conllectioninfo") as TextAsset;
		if (textasset == null) {
			return false;
		}
		CollectionParameterDic = new Dictionary<int, BCCollectionInfo> ();
		BCCollectionInfo info;
	    
		using (StreamReader r = new StreamReader(new MemoryStream(textasset.bytes))) {
			string json;
			while ((json = r.ReadLine()) != null) {
				info = JsonReader.Deserialize<BCCollectionInfo> (json);
				CollectionParameterDic.Add (info.ID, info);
			}
			return true;
		}

	}
	/// <summary>
	/// BCs a game object factory.
	/// </summary>
	/// <returns>The game object factory.</returns>
	/// <param name="id">obj id</param>
	/// <param name="po">物品位置</param>
	/// <param name="ro">物品的角度</param>
	/// <param name="scale">缩放</param>
	public GameObject BCGameObjFactory (int id, Vector3 po, Vector3 ro, Vector3 scale)
	{
		// Bear and Collection are instantiated from the model named by Res; Coin and Item reuse
		// pooled coins and only swap texture and scale.
		_objType = GetObjType (id);
		switch (_objType) {
		case BCGameObjectType.Bear:
			_Obj = Instantiate (BCResourcesLoader.GetGameModRes (GetModOrTextureName (id)), po, Quaternion.Euler (ro)) as GameObject;
			break;
		case BCGameObjectType.Coin:
		case BCGameObjectType.Item:
			_Obj = GetDeadCoin ();
			// Keeps asking the pool until it yields a non-null coin.
			while (_Obj == null) {
				_Obj = GetDeadCoin ();
			}
			// The coin is parented and tracked as live first, then placed and activated, so it
			// appears at po under the coin root.
			_Obj.transform.parent = _BCGameObjRoot.transform;
			_LiveCoinList.Add (_Obj);
			_Obj.transform.position = po;
			_Obj.transform.rotation = Quaternion.Euler (ro);
			_Obj.gameObject.SetActive (true);
			// A reused coin keeps its last Rigidbody motion; zeroing both velocities stops it
			// carrying movement from before it was hidden.
			Rigidbody rigidbodyComponent = _Obj.GetComponent<Rigidbody>();
			rigidbodyComponent.velocity = Vector3.zero;
			rigidbodyComponent.angularVelocity = Vector3.zero;
			// Scale depends on id compared with Value10Coin (1005): 1001 gives 0.458/0.564/0.458,
			// 1005 gives 0.85/0.75/0.85, and 1006 or any 2xxx item gives 0.564/0.645/0.564.
			if (id < GlobalDefine.Value10Coin) {
				_Obj.transform.localScale = new Vector3 (0.458f, 0.564f, 0.458f);
			} else if(id == GlobalDefine.Value10Coin){
				_Obj.transform.localScale = new Vector3 (0.85f, 0.75f, 0.85f);
			} else {
				_Obj.transform.localScale = new Vector3 (0.564f, 0.645f, 0.564f);
			}
			_Obj.GetComponent<Renderer> ().material.SetTexture ("_MainTex", BCResourcesLoader.GetTexRes (GetModOrTextureName (id)));
			break;
		case BCGameObjectType.Jewel:
			// Returns before the property stamping, so callers get null for Jewel and must check
			// for it.
			return null;
		case BCGameObjectType.Collection:
			// Rotation is fixed at (270, 0, 0) whatever ro is.
			_Obj = Instantiate(BCResourcesLoader.GetGameModRes (GetModOrTextureName (id)), po, Quaternion.Euler (new Vector3 (270, 0, 0))) as GameObject;
			_Obj.transform.parent=_BCGameObjRoot.transform;
			CollectionList.Add (_Obj);
			NGUITools.AddChild (_Obj, _StarEffectObj);
			break;
		}
		// Every non-Jewel result must carry a BCGameObj; overwriting Value, Exp, Type, ID and
		// State here clears whatever a pooled coin held before.
		_Property = _Obj.GetComponent<BCGameObj> ();
		_Property.Value = GetObjVaule (id);
		_Property.Exp = GetObjExp (id);
		_Property.Type = (int)GetObjType (id);
		_Property.ID = id;
		_Property.State = 0;
		return _Obj;
	}
	
	private void CreateCoin (int id, Vector3 po, Vector3 ro, Vector3 scale)
	{
		_CoinObj = GetDeadCoin ();
	}
	/// <summary>
	/// Creates the coin list.
	/// </summary>
	private void CreateCoinList ()
	{
		// Called at init and whenever the pool runs dry, so the total number of clones grows by 60
		// on each call.
		for (int i = 0; i < 60; i++) {
			_CoinObj = GameObject.Instantiate<GameObject> (_Coin);
			_CoinObj.tag = "Coin";
			// Tag and layer are set only here at creation; reuse through the factory leaves them
			// unchanged.
			_CoinObj.layer = 11;
			_CoinObj.SetActive (false);
			_DeadCoinList.Add (_CoinObj);
		}
	}
	/// <summary>
	/// 取得一个已存在的Coin最上面那个
	/// </summary>
	/// <returns>The live coin.</returns>
	private GameObject GetLiveCoin ()
	{
		BCGameObj coinProperty;
		// Destroyed entries compare equal to null and are removed in place; i-- stops the loop
		// skipping the element that shifts into slot i.
		for (int i = 0; i < _LiveCoinList.Count; i++) {
			if(_LiveCoinList[i]==null)
			{
				_LiveCoinList.RemoveAt(i);
				i--;
				continue;
			}
			coinProperty = _LiveCoinList [i].GetComponent<BCGameObj> ();
			// Returns the first live coin with z > -6.5, -8 < x < 8 and ID below Value5Coin
			// (1004), or null if none matches. A 1001 coin at x = 3, z = 0 qualifies; one at x =
			// 9, or one with ID 1004, does not.
			if (_LiveCoinList [i].transform.position.z > -6.5) {
				if (_LiveCoinList [i].transform.position.x < 8) {
					if (_LiveCoinList [i].transform.position.x > -8 && coinProperty.ID < GlobalDefine.Value5Coin) {
						return _LiveCoinList [i];
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// 从已创建的金币对象池中取一个金币对象, 如果金币对象池为空则创建新的金币对象.
	/// </summary>
	/// <returns>当前可用的金币</returns>
	private GameObject GetDeadCoin ()
	{
		if (_DeadCoinList.Count == 0) {
			CreateCoinList ();
		}
		for (int i = 0; i < _DeadCoinList.Count; i++) {
			if (_DeadCoinList [i] != null) {
				GameObject G = _DeadCoinList [i];
				_DeadCoinList.RemoveAt (i);
				// The coin leaves the dead list here; the caller adds it to _LiveCoinList.
				return G;
			}else{
				// Null slots left by destroyed coins are dropped; if that empties the list, it is
				// refilled so the next pass finds a fresh coin.
				_DeadCoinList.RemoveAt (i);
				i--;
				if (_DeadCoinList.Count == 0) {
					CreateCoinList ();
				}
			}
		}
		//如果前面没有返回，则强制取第一个对象。
		GameObject firstCoin = _DeadCoinList [0];
		_DeadCoinList.RemoveAt (0);
		return firstCoin;
	}
	/// <summary>
	/// Determines whether this instance can add Collection.
	/// </summary>
	/// <returns><c>true</c> if this instance can add Collection; otherwise, <c>false</c>.</returns>
	public bool CanAddCollection ()
	{
		// At most two collections may exist at once; only DestroyObj removing an entry frees a
		// slot.
		if (CollectionList.Count < 2) {
			return true;
		}
		return false;

	}
	/// <summary>
	/// Hides the specified obj and returns it to the coin pool.
	/// </summary>
	/// <param name="g">Object.</param>
	public void HideObj (GameObject g)
	{
		// Any object passed in is dropped from the live list if it is there, unparented, queued
		// for reuse and deactivated.
		_LiveCoinList.Remove(g);
		g.transform.parent=null;
		_DeadCoinList.Add (g);
		g.SetActive (false);
	}
	
	/// <summary>
	/// Re-skins one existing low-value coin in place as item id, using the middle scale. Does
	/// nothing when at most one coin is live or when GetLiveCoin finds none; State is left as it
	/// was.
	/// </summary>
	public void ChangeCoin (int id)
	{
		if (_LiveCoinList.Count <= 1) {
			return;
		}
		
		if ((_CoinObj = GetLiveCoin ()) == null) {
			return;
		}
		_CoinObj.transform.localScale = new Vector3 (0.564f, 0.645f, 0.564f);
		_CoinObj.GetComponent<Renderer> ().material.SetTexture ("_MainTex", BCResourcesLoader.GetTexRes (GetModOrTextureName (id)));
		_Property = _CoinObj.GetComponent<BCGameObj> ();
		_Property.Value = GetObjVaule (id);
		_Property.Exp = GetObjExp (id);
		_Property.Type = (int)GetObjType (id);
		_Property.ID = id;
	}
	
	/// <summary>
	/// Destroys the object.
	/// </summary>
	public void DestroyObj (GameObject g)
	{
		BCGameObj p = g.GetComponent<BCGameObj> ();
		// Collection objects also leave CollectionList, so CanAddCollection counts only the ones
		// still present.
		if (p.Type == (int)BCGameObjectType.Collection) {
			CollectionList.Remove (g);
		}
		Destroy (g);
	}

	public void BearDropCoin(Transform tran,int num)
	{
		for (int i=0;i<num;i++) {
			// Random.Range with int arguments excludes the max. Offsets are therefore -2..1 on x
			// and z and 6..9 in height above tran, and rotations are whole degrees 0..179; every
			// spawn is a CommonCoin.
			BCGameObjFactory(GlobalDefine.CommonCoin, tran.position+new Vector3(Random.Range(-2,2),Random.Range(6,10),Random.Range(-2,2)), new Vector3(Random.Range(0,180),Random.Range(0,180),Random.Range(0,180)), Vector3.zero);
		}
	}
}
