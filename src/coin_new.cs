using UnityEngine;

public class coin_new : MonoBehaviour {

	//Touch area:
	float x_rate_bl = 0.25f; //Bottom-left
	float x_rate_br = 0.75f;
	float x_rate_tl = 0.1f; //Top-left
	float x_rate_tr = 0.9f;
	float y_rate_bl = 0.58f;
	float y_rate_br = 0.58f;
	float y_rate_tl = 0.85f;
	float y_rate_tr = 0.85f;

	float x_ori;
	float z_ori_a;
	float z_ori_b;
	float z_ori_c;
	float y_ori_a;
	float y_ori_b;
	float y_ori_c;
	float mid_x;
	float mid_y;
	//Home
	float x_bl;
	float x_br;
	float x_tl;
	float x_tr;
	float y_bl;
	float y_br;
	float y_tl;
	float y_tr;

	//New Coin
	public GameObject prefabRegular;
	public GameObject prefabHuge;
	Vector3 _po;
	Quaternion _ro;
	public float releaseTime;
	int numberOfRegenCoin = 8;
	coin_counter scriptCoinCounter;
	coin_shaking scriptCoinShaking;
	scene_control scriptSceneControl;
	public GameObject objCollectionMenu;
	coin_property scriptCoinProperty;
	public bool acceptNewCoin = true;
	bool waitingForShakingEnd;
	public AudioSource audErr;
	public AudioSource audHuge;



	// Use this for initialization
	void Start () {
		scriptCoinCounter = GetComponent<coin_counter> ();
		scriptCoinShaking = GetComponent<coin_shaking>();
		scriptSceneControl = GetComponent<scene_control>();
		_ro = Quaternion.LookRotation(Vector3.up,new Vector3(1,1,0));
		
		if (scriptCoinCounter.iPadVersion) {
		}

		//In different devices, the selectable area will be different.
		x_bl = Screen.width * x_rate_bl;
		x_br = Screen.width * x_rate_br;
		x_tl = Screen.width * x_rate_tl;
		x_tr = Screen.width * x_rate_tr;
		y_bl = Screen.height * y_rate_bl;
		y_br = Screen.height * y_rate_br;
		y_tl = Screen.height * y_rate_tl;
		y_tr = Screen.height * y_rate_tr;

		//The mid point of the area
		mid_x = ((x_bl+x_br)/2 + (x_tl+x_tr)/2)/2;
		mid_y = ((y_bl+y_br)/2 + (y_tl+y_tr)/2)/2;

		//Refresh points. Where the coin will refresh.
		//Y and Z: Parametric curves
		x_ori = (x_tr-mid_x)/8.1f;
		y_ori_a = 0;
		y_ori_c = 11;
		y_ori_b = (14-y_ori_c)/(y_tr-mid_y);
		z_ori_a = 0;
		z_ori_c = 23;
		z_ori_b = (28-z_ori_c)/(y_tr-mid_y);

	}
	
	// Update is called once per frame
	void Update () {
		if (!acceptNewCoin)
				return;
	
		//Check the refresh:
		//refresh coin when big coin drops
		if (CheckMouseClick ()) {
			//If the spider skill is ready, this refreshing action is ignored.
			if(scriptCoinCounter.spiderIsReady){
				scriptCoinCounter.showSpiderHelper = true;
				return;
			}
			//Refresh a coin
			_po = AixChange();

			bool hugeCoinRelease = scriptCoinCounter.GetStatu("nextIsHuge");
			AddCoin (prefabRegular, _po, _ro, hugeCoinRelease);

			//Check whether to give the bonus
			ChangeCount();
			if( scriptCoinCounter.thrownCoinNum % 150 ==0){
				scriptCoinCounter.BounsCoin();
			}

		}
		// The flag is armed only before the first shake pulse. Regen then fires on the frame the
		// counter reaches 1, and RegenCoin clears the flag so it runs once per wait.
		if( scriptCoinCounter.kingCoinDrop && scriptCoinShaking.shakingCounter == 0){
			waitingForShakingEnd = true;
		}

		if(scriptCoinShaking.shakingCounter == 1 && waitingForShakingEnd){
			RegenCoin(numberOfRegenCoin);
		}

	}
	//Check whether the mouse clicked inside the screen touch area
	bool CheckMouseClick(){
		if (Input.GetMouseButtonDown (0)) {
			return CheckClickIsLegal(Input.mousePosition.x, Input.mousePosition.y);
		} else
			return false;
	}
	/// <summary>
	/// The touch area is a trapezoid built from the corner rates. The top and bottom edges are
	/// level, the left edge slopes down to the right and the right edge slopes up to the right, so
	/// "inside" means below the top line and above the other three. A click is also refused while
	/// coinUseable is zero.
	/// </summary>
	bool CheckClickIsLegal(float mouse_x, float mouse_y){
		bool a = mouse_y < (y_tl - y_tr)/(x_tl-x_tr)*(mouse_x-x_tr) +y_tr; //Up limit
		bool b = mouse_y > (y_bl - y_br)/(x_bl-x_br)*(mouse_x-x_br) + y_br; //Down limit
		bool c = mouse_y > (y_tl - y_bl)/(x_tl-x_bl)*(mouse_x-x_bl) + y_bl; //Left limit
		bool d = mouse_y > (y_tr - y_br)/(x_tr-x_br)*(mouse_x-x_br) + y_br; //Right limit

		bool e = scriptCoinCounter.coinUseable > 0; // If the inventory not empty
		return (a && b && c && d && e);
	}

	/// <summary>
	/// Coin Refreshing:
	/// </summary>
	/// <returns>
	/// Vector3 of refreshing coin
	/// </returns>
	Vector3 AixChange(){
		float x_process; //Horizontal component
		float y_process; //Vertical component
		float z_process; //Distance
		x_process = Input.mousePosition.x - mid_x;
		y_process = Input.mousePosition.y - mid_y;
		float y_offset = y_process;
				
		x_process = x_process / x_ori;
		y_process = y_ori_a * y_offset * y_offset + y_ori_b * y_offset + y_ori_c;
		z_process = (z_ori_a * y_offset * y_offset + z_ori_b * y_offset + z_ori_c );
		
		return new Vector3(x_process,y_process,z_process);
		
	}

	/// <summary>
	/// Adds the coin: New coin (without huge coin bounesd ability)
	/// </summary>
	/// <returns>
	/// A coin gameObject
	/// </returns>
	/// <param name='prefabCoin'>
	/// Defalut: Regular coin
	/// </param>
	/// <param name='po'>
	/// Position
	/// </param>
	/// <param name='ro'>
	/// Angle
	/// </param>
	public GameObject  AddCoin(GameObject prefabCoin, Vector3 po, Quaternion ro){
		// Fetched again so the method works when another object calls it before this component's
		// Start has run.
		scriptCoinCounter = GetComponent<coin_counter> ();
		GameObject clone;
		clone = (GameObject) Instantiate (prefabRegular, po, ro); //A new coin

		// The tag popped from the usable pool is this coin's identity. Other scripts find the coin
		// by it through FindWithTag and LookUpTag.
		clone.tag = scriptCoinCounter.PopArrUseable ().ToString ();
		scriptCoinCounter.PushArrOnTable (clone.tag);
		scriptCoinCounter.TableCoinNumAdd ();
		scriptCoinCounter.newCoinTime = Time.time;
		return clone;
	}

	/// <summary>
	/// Adds the coin with bounces huge coin
	/// </summary>
	/// <returns>
	/// New coin
	/// </returns>
	GameObject  AddCoin(GameObject prefabCoin, Vector3 po, Quaternion ro, bool isHuge){
		// The passed rotation is replaced by a random one for every coin.
		ro = Quaternion.LookRotation(Vector3.up, new Vector3(
			Random.value, Random.value, Random.value));
		GameObject clone;
		if (isHuge) {
			// A huge coin starts 5 units higher. Clearing nextIsHuge means one set of the flag
			// yields only one huge coin.
			po.y += 5;
			clone = (GameObject)Instantiate(prefabHuge, po, ro);
			scriptCoinCounter.SetStatu("nextIsHuge", false);
			scriptCoinCounter.SetStatu("hugeCoinThrown", true);
			audHuge.Play();
		} else {
			clone = (GameObject)Instantiate(prefabRegular, po, ro); 
		}
		clone.tag = scriptCoinCounter.PopArrUseable ().ToString ();
		scriptCoinCounter.PushArrOnTable (clone.tag);
		scriptCoinCounter.TableCoinNumAdd ();
		scriptCoinCounter.newCoinTime = Time.time;
		return clone;

	}

	/// <summary>
	/// Changes the count when a coun is added in
	/// </summary>
	void ChangeCount(){
		// Only the click path spends inventory, because AddCoin never changes coinUseable.
		// Regenerated coins are therefore free.
		scriptCoinCounter.coinUseable -- ;
		scriptCoinCounter.thrownCoinNum ++;
	}

	void RegenCoin(int numberOfRegenCoin){
		waitingForShakingEnd = false;
		for (int i=0;i < numberOfRegenCoin; i++) {
			// Integer Range excludes its maximum, giving x in -4..3, y in 23..29 and z in 15..19.
			_po = new Vector3(Random.Range(-4,4), Random.Range(23,30), Random.Range(15,20));
			AddCoin (prefabRegular, _po, _ro);
		}
	}

}
