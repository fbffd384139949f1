/*
 * Settles one collection item's fall off the table, in the same two stages as a coin. Start caches
 * the GameController's counters and finds two sounds by object name. Below removeLevel the item is
 * removed once from the table lists, and its tag is returned to arrUseable for reuse. Below
 * destroyLevel its z decides between a won item, counted by type, and a side drop, and then the
 * object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class collection_property : MonoBehaviour {

	GameObject objGameController;
	GameObject objHead;
	score_control scriptScore;
	collection_counter scriptCollectionCounter;
	coin_counter scriptCoinCounter;

	//audio
	AudioSource audCollectionGet;
	AudioSource audCollectionSideDrop;
	
	bool removedCollection;
	public int collectionType;
	float destroyLevel = -7;
	int scoreValue = 100;
	float tableEdge = -7;
	/// <summary>
	/// Removal from the table lists happens above destroyLevel, so it comes before scoring.
	/// </summary>
	float removeLevel = 1.5f;

	//Exp：
	public static int TaskCollection = 0;

	// Use this for initialization
	void Start () {
		objGameController = GameObject.Find ("GameController");
		objHead = GameObject.Find ("bear_face");

		//Get the script
		scriptScore = objGameController.GetComponent<score_control> ();
		scriptCollectionCounter = objGameController.GetComponent<collection_counter> ();
		scriptCoinCounter = objGameController.GetComponent<coin_counter> ();


		//Audio
		audCollectionGet = GameObject.Find ("collection_get").GetComponent<AudioSource> ();
		audCollectionSideDrop = GameObject.Find("side_drop").GetComponent<AudioSource> ();
	}

	void FixedUpdate() {

	}
	
	void CheckDrop(){

		if(transform.position.y < removeLevel && !removedCollection){
			removedCollection = true;
			// The tag goes back to the useable pool so that a later spawned object can take it.
			scriptCoinCounter.arrOnTable.RemoveAt(LookUpTag(scriptCoinCounter.arrOnTable));
			scriptCoinCounter.arrUseable.Add(gameObject.tag);
			
			//Collection handling:
			int i = LookUpTag(scriptCollectionCounter.tableCollectionTag); //Get the order of this collection
			
			// Index i is shared because the tag and type lists are kept parallel.
			scriptCollectionCounter.tableCollectionTag.RemoveAt(i);
			scriptCollectionCounter.tableCollectionType.RemoveAt(i);
			// TableCollectionDic holds a per-type count that NewCollection creates or raises.
			scriptCollectionCounter.TableCollectionDic[collectionType] -- ;
						
			scriptCollectionCounter.tableCollectionNum --;
		}
		
		if (transform.position.y < destroyLevel) { //destroy coin if it dropped
			if (transform.position.z < tableEdge) {
				//Change in score:
				CounterChange();
								audCollectionGet.Play();
				//Floating Texture
				scriptCollectionCounter.collectionFall = true;
				scriptCollectionCounter.collectionFallPos = transform.position.x;
				scriptCollectionCounter.collectionFallTime = Time.time;
			} else {
				//Fail to get:
				if (Random.value < 0.5f){
					Vector3 po = new Vector3 (Random.Range (-7, 7), 20, Random.Range (8, 16));
					Quaternion ro = Quaternion.LookRotation (new Vector3 (0, 1, 0), new Vector3 (0, 0, 1));
				
					scriptCollectionCounter.NewCollection(po,ro, collectionType);
					
					scriptCoinCounter.regen = true;
					scriptCoinCounter.regenTime = Time.time;
					scriptCoinCounter.regenPos = transform.position.x;
				} else if(Random.value < 0.5f){
					scriptCoinCounter.myCoinNum ++;
				}else{
					audCollectionSideDrop.Play();
					scriptCollectionCounter.sideDroppedCollection ++;
					scriptCoinCounter.sideFall = true;
					scriptCoinCounter.sideFallPos = transform.position.x;
					scriptCoinCounter.sideFallTime = Time.time;
				}
			}
			Destroy(gameObject);
			
		}
	}
	
	int LookUpTag(System.Collections.ArrayList inArray){
		for(int i=0; i<inArray.Count; i++)
		{
			if( inArray[i].ToString() == gameObject.tag )
			{
				return i;
			}	
		}
		
		return -1;  //not found
	}
	
	void CounterChange(){
		scriptCollectionCounter.gotCollectionNum = scriptCollectionCounter.gotCollectionNum + 1;

		// Type 14 is the book, kept apart because collectionGotList only has indices 0 to 13.
		// Until gotBookNum is nonzero, collection_counter may still spawn type 14.
		if (collectionType == 14) {//Book
			scriptCollectionCounter.gotBookNum = scriptCollectionCounter.gotBookNum + 1 ;
		} else {
			scriptCollectionCounter.collectionGotList [collectionType] = scriptCollectionCounter.collectionGotList [collectionType] + 1;
		//Counting the number got:
		}

		//For different types of bear body
		if (collectionType == 5 && scriptCollectionCounter.collectionGotList [collectionType] == 1) {

		}
	}
	

}
