/*
 * Settles one coin's fall off the pusher table. Start finds the GameController and caches the
 * components that later steps write into. CheckDrop works in two stages: below removeLevel the
 * coin leaves the on-table tallies, and below destroyLevel its z against tableEdge picks one of
 * two outcomes before the object is destroyed. A won coin adds score, extends the drop chain and
 * may spawn a collection, while a side drop has chances of respawn or refund.
 */
using UnityEngine;
using System.Collections;

public class coin_property : MonoBehaviour {
	//Objects
	GameObject objGameController;
	public GameObject prefabCoin;
	public GameObject objHead;

	//Scripts
	score_control scriptScore;
	coin_counter scriptCoinCounter;
	collection_counter scriptCollectionCounter;
	coin_new scriptCoinNew;
	texture_manager scriptTextureManager;

	int hugeCoinTime;
	Vector3 po;
	Quaternion ro;

	//property
	public bool removedCoin;
	public bool sideCoinGot;
	public int coinType;//0: regular, 6 and above: special coin
	public float destroyLevel = -6;
	public int coinValue = 1;
	public int scoreValue = 5;
	public float tableEdge = -17;
	public bool firing;

	//Exp
	public static int RandomTaskCoin = 0;
	public static int [] SceneTaskCoin = new int[8];
	public static int DailyTaskCoin =0; 

	/// <summary>
	/// Sits above destroyLevel, so a falling coin leaves the table tallies before it is scored and
	/// destroyed.
	/// </summary>
	float removeLevel = 1.5f;

	// Use this for initialization
	void Start () {
		objGameController = GameObject.Find ("GameController");
		objHead = GameObject.Find ("bear_face");
		//Get the script
		scriptScore = objGameController.GetComponent<score_control> ();
		scriptCoinCounter = objGameController.GetComponent<coin_counter> ();
		scriptCollectionCounter = objGameController.GetComponent<collection_counter> ();
		scriptCoinNew = objGameController.GetComponent<coin_new> ();
		scriptTextureManager = objGameController.GetComponent<texture_manager> ();
	}

	void FixedUpdate() {
		
	}

	void CheckDrop(){

		// removedCoin keeps the tallies from being lowered again on later checks while the coin
		// keeps falling.
		if(transform.position.y < removeLevel && !removedCoin){
			removedCoin = true;
			if(coinType >= 6){//If It is a special coin
				// The tag and type lists are parallel, so the same index is removed from both.
				int tagIndex = LookUpTag(scriptCoinCounter.tableSpecailCoinTag);
				
				scriptCoinCounter.tableSpecailCoinTag.RemoveAt(tagIndex);
				scriptCoinCounter.tableSpecailCoinType.RemoveAt(tagIndex);
				
				scriptCoinCounter.SpecailCoinNumDic[coinType]--;
			}
			scriptCoinCounter.tableCoinNum--;
		}

		if (transform.position.y < destroyLevel) { //The trigger to destroy the coin when it dropped.
			if (transform.position.z < tableEdge) {//If the coin dropped inside the table
				//Double Drop
				if(scriptCoinCounter.dropCount ==0){
					scriptCoinCounter.lastDropTime = Time.time;
					scriptCoinCounter.firstDropTime = Time.time;
					scriptCoinCounter.dropCount ++;
				}else if(Time.time -scriptCoinCounter.lastDropTime <= scriptCoinCounter.deltaDropTime){
					scriptCoinCounter.lastDropTime = Time.time;
					scriptCoinCounter.dropCount ++;
					scriptCoinCounter.lastDropPos = transform.position.x;
				}
				
				////Update data Field
				scriptCoinCounter.gotCoinArr.Push(coinType);
				CounterChange();
				//Check collection
				if((coinType == 1 || coinType == 2)){
					if (Random.value < 0.5f){
						po = new Vector3(Random.Range(-7,7), 20, Random.Range (8,16));
						ro = Quaternion.LookRotation(new Vector3(0,1,0),new Vector3(0,0,1));
						// FloorToInt of a value below 13.99 gives types 0 to 13, never 14.
						int collectionType = Mathf.FloorToInt(Random.Range(0,13.99f));
						
						scriptCollectionCounter.NewCollection(po,ro,collectionType);
					}
				}
				//Floating Texture
				if(coinType != 0 && coinType <=5){
					scriptCoinCounter.expFall = true;
					scriptCoinCounter.expFallPos = transform.position.x; // To show where the coin dropped
					scriptCoinCounter.expFallTime = Time.time;
				}
			} else {//If the coin dropped outside the table, we to need check wether to generate a new coin
				//Fail to get regular coin
				if ( Random.value < 0.5f && coinType > 5){
					po = new Vector3(Random.Range(-6,6), Random.Range(4,16), Random.Range(19,23));
					ro = Quaternion.LookRotation(Vector3.up);
					//Check whether add special coin
					GameObject cloneCoin = scriptCoinNew.AddCoin(prefabCoin, po, ro);
					scriptCoinCounter.ChangeCoin(cloneCoin,coinType);
					
					scriptCoinCounter.regen = true;
					scriptCoinCounter.regenTime = Time.time;
					scriptCoinCounter.regenPos = transform.position.x;
				} else if(coinType==0 && Random.value < 0.5f)
					scriptCoinCounter.myCoinNum +=1;
				else if (Random.value < 0.3f && coinType > 5){
					scriptCoinCounter.myCoinNum +=1;
				} else if (coinType >= 6){
					scriptCoinCounter.sideFall = true;
					scriptCoinCounter.sideFallPos = transform.position.x;
					scriptCoinCounter.sideFallTime = Time.time;
					scriptCoinCounter.sideDroppedCoin ++;
			} else {
					scriptCoinCounter.sideDroppedCoin ++;
				}
			}
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Returns the first index whose string equals this object's tag, or -1.
	/// </summary>
	public int LookUpTag(System.Collections.ArrayList inArray){
		for(int i=0; i<inArray.Count; i++)
		{
			if( inArray[i].ToString() == gameObject.tag )
			{
				return i;
			}	
		}
		
		return -1;  //not found
	}

	/// <summary>
	/// gotCoinNum is the count that collection_counter compares with nextCollectionCoin to spawn
	/// collections.
	/// </summary>
	void CounterChange(){
		if(coinType >5){//Special Coin
			scriptCoinCounter.gotSpecialCoinNum ++;
		} else {//Regular Coin:
			scriptScore.totalScore = scriptScore.totalScore+ scoreValue;
		}
		
		scriptCoinCounter.myCoinNum += coinValue;
		scriptCoinCounter.gotCoinNum ++;
	}

	public void DestroyCoin(){
		Destroy (gameObject);
	}

}
