using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class collection_counter : MonoBehaviour {

	//To generate collection
	public int collectionGenerated; //How many collection has been generated
	public int nextCollectionCoin; //When generate the next coin
	public int gotCollectionNum; //How many collections get by player.
	public int coinToGenerateCollection = 25; //When generate the next coin
	public const int collectionTypeNumber = 14;

	public int[] collectionGotList = new int[collectionTypeNumber];
	public int LevelUpNum = 5;
	public int[] CollectionEffect = new int[collectionTypeNumber+1];
	
	public ArrayList tableCollectionTag = new ArrayList();
	public ArrayList tableCollectionType = new ArrayList();
	public ArrayList tableCollectionPosition = new ArrayList();
	public int newCollectionType; //To indicate next generated collection's type
	public int tableCollectionNum;
	public int gotBookNum;
	public Dictionary<int,int> TableCollectionDic = new Dictionary<int, int>();

	//Scripts
	coin_counter scriptCoinCounter;
	scene_control scriptSceneControl;

	//Some states
	public bool collectionFall;
	public float collectionFallPos;
	public float collectionFallTime;

	public int collectionSoldNum;
	public AudioSource audCollectionGen;
	

	public GameObject clone;
	collection_property scriptCollectionPro;

	public GameObject [] prefabCollection;
	public GameObject CoinRoot;

	public int sideDroppedCollection;

	//parameters
	private DataPlayer _PlayerData;

	// Use this for initialization
	void Start () {
		_PlayerData = DataPlayerController.getInstance ().getDataPlayer ();
		scriptCoinCounter = GetComponent<coin_counter> ();
		scriptSceneControl = GetComponent<scene_control> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (collectionFall && Time.time - 2 > collectionFallTime) {
			collectionFall = false;
		}
		//Collection Automaton
		if (scriptCoinCounter.gotCoinNum >= nextCollectionCoin) {
			Vector3 po = new Vector3 (Random.Range (-6.5f, 6.5f), 20, Random.Range (8, 16));
			Quaternion ro = Quaternion.LookRotation (new Vector3 (0, 1, 0), new Vector3 (0, 0, 1));


			//Get the next type of collection
			if( gotBookNum == 0 ){
				newCollectionType = Random.Range(0,15); //generate the first book
			} else {
				newCollectionType = Random.Range(0,collectionTypeNumber);//Generate other collections
			}

			//Because I6 dont have teddy bear, so not generate teddy bear in iPhone6	
			#if UNITY_IPHONE && (!UNITY_4_3)
			if(newCollectionType == 3 && _PlayerData.GetDevice() == 6 )
				newCollectionType = Random.Range(0,3);
			#endif

			//Generate the collection
			NewCollection (po, ro, newCollectionType);

			//addition to the counter:
			collectionGenerated += 1;

			//setup the timer to generate the next collection
			nextCollectionCoin += coinToGenerateCollection;

		}

	}

	public void PlayerGotCollection(int collectionType){//Objects got by player
	}


	public void AddNewCollection (int Num, int collectionType){
		if (Num <= 0)
			return;		
		Vector3 po; //where
		Quaternion ro; //How
		for (int i = 0; i < Num; i++) {
			po = new Vector3 (Random.Range (-6.5f, 6.5f), 20, Random.Range (8, 16));
			ro = Quaternion.LookRotation (new Vector3 (0, 1, 0), new Vector3 (0, 0, 1));
			NewCollection (po, ro, collectionType);
		}


	}

	public GameObject NewCollection(Vector3 po, Quaternion ro, int collectionType){

		scriptCoinCounter = GetComponent<coin_counter> ();

		clone = (GameObject) Instantiate(prefabCollection[collectionType], po, ro);
		clone.transform.parent = CoinRoot.transform;
		scriptCollectionPro = clone.GetComponent<collection_property>();
		scriptCollectionPro.collectionType = collectionType;
		
		//Record the collections
		tableCollectionType. Add(collectionType);
		if(TableCollectionDic.ContainsKey(collectionType)){
			TableCollectionDic[collectionType] ++;
		}else{
			TableCollectionDic.Add(collectionType,1);
		}
		
		tableCollectionNum ++;


		//Effect:
		if(Time.time > 0.1f){
			if(!scriptSceneControl.isEarlierDevice && collectionType != collectionTypeNumber ){
				clone.GetComponent<ParticleEmitter>().enabled = true;
			}
		}

		if(Time.time > 1){
			audCollectionGen.Play();
		}

		return clone;
	}
	

}
