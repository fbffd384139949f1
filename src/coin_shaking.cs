using UnityEngine;

public class coin_shaking : MonoBehaviour {

	//Scripts
	coin_counter scriptCoinCounter;
	coin_new scriptCoinNew;
	
	public GameObject coinObj;


	public bool waitingForHugeCoin;
	public float beginShakingTime;

	//For Earthquake Effect
	public bool Earthquake;
	public bool BeginEarthquake;
	public float BeginEarthquakeTime;

	public int shakingCounter;

	public GameObject objFace;

	public GameObject objMainCamera;
	CameraControl scriptCameraControl;
	// Use this for initialization
	void Start () {
		scriptCoinCounter = GetComponent<coin_counter> ();
		scriptCoinNew = GetComponent<coin_new> ();
		scriptCameraControl = objMainCamera.GetComponent<CameraControl>();
	}

	void FixedUpdate() {
	}

	public void SceneEarthquake(){//Earthquake of second version (for scene tasks)
		if (shakingCounter == 0) {
			// Starting 0.07 s in the past makes the first pulse fire on this call, since elapsed
			// time already exceeds 0. Pulses follow at 0 s and after 1 s, and the camera resets
			// until 3 s have passed.
			BeginEarthquakeTime = Time.time-0.07f;
		}
		if (shakingCounter <2) {//Earthquake lasts for 2 seconds:
			scriptCameraControl.CameraShaking(0.6f);
			if (Time.time - BeginEarthquakeTime > shakingCounter) {//Shaking coins every 1second
				ChangeCoinVelocity();
				// coin_new watches for this counter reaching 1 to regenerate coins.
				shakingCounter ++;
			}
		} else {//After Earthquake finished:
			if(Time.time - BeginEarthquakeTime < 3){
				scriptCameraControl.CameraReset();
				return;
			}
			shakingCounter = 0;
			Earthquake = false;
		}
	}

	void BigCoinIn(){
		if(scriptCoinCounter.hugeCoinCollided){
			scriptCoinCounter.hugeCoinCollided = false;
			ChangeCoinVelocity();
		}
	}

	void KingCoinDrop(){
		if(shakingCounter == 0){
			//Set the start time:
			beginShakingTime = scriptCoinCounter.lastDropTime; 
		}

		//Check first 2 seconds
		if( shakingCounter < 2){
			scriptCameraControl.CameraShaking(0.6f);
			//King coin drop in every second:
			if(Time.time-beginShakingTime> shakingCounter){ //every second
				ChangeCoinVelocity();
				shakingCounter ++;
			}
			//after earthquake ends
		} else {
			//the effect of the camera ends:
			if(Time.time - scriptCoinCounter.kingBeginTime <3){
				scriptCameraControl.CameraReset();
				return;
			}
			shakingCounter = 0;
			scriptCoinCounter.kingCoinDrop = false;
		}
	}

	void ChangeCoinVelocity(){
		if(scriptCoinCounter.dropCount > 1)
			scriptCoinCounter.NewSpecailCoin();

		// -99 keeps dropCount away from both 0 and anything above 1. CheckDrop then neither opens
		// a new window nor triggers NewSpecailCoin until about 100 more drops are counted.
		scriptCoinCounter.dropCount = -99;
		
		for (int i=0; i<scriptCoinCounter.arrOnTable.Count;i++){
			// This relies on each on-table tag belonging to a single object.
			coinObj = GameObject.FindWithTag( scriptCoinCounter.arrOnTable[i].ToString() );
			// Kinematic bodies are skipped because physics does not move them by velocity. The
			// integer ranges give y 10..14 and z -4 or -3.
			if(coinObj.GetComponent<Rigidbody>().isKinematic == false)
				coinObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, Random.Range(10,15), Random.Range(-4,-2) );
		}		
	}

}
