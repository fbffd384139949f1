/*
 * Drives a spider that comes in, grabs one object near a target position passed to SpiderMove,
 * carries it to the basket and releases it. SpiderStart brings the spider in and, 0.5 seconds
 * after arrival, sets BCGameWorld.CanSpiderMove. SpiderMove consumes that flag, flies above the
 * target and opens a catch window in which OnTriggerEnter can grab one object. Update moves the
 * state from SpiderDown to SpiderUp by height and then sends the spider to the basket, where
 * SpiderTouchObj is activated. DropCoin releases the load, and SpiderStart calls made during a run
 * are counted in SpiderTime and replayed in turn.
 */
using UnityEngine;
using System.Collections;

public class spider_control : MonoBehaviour {

	//initial Settings
	private Vector3 initPos = new Vector3(0f,8.0f,16.0f);
	private Vector3 po;

	public Vector3 FristPos = new Vector3(0f,10f, 16.0f);
	public Vector3 SelfPos = new Vector3(0f,35f, 16.0f);
	public Vector3 BasketPos = new Vector3(00,6,-15);
	public Vector3 BasketUp = new Vector3(0, 35, -15);

	public Animation SpiderAnimation;
	public string[] aniStr = {"catch", "drop"};

	private Vector3 targetPos;

	public GameObject objGameController;
	private coin_counter scriptCoinCounter;

	public Transform selfTransform;

	//当前所在状态
	public SpiderState MyState  = SpiderState.SpiderWait;
	public bool moveOver = false;
	public bool movedToTarget = false;
	public bool clicked = false;
	public bool pacing = false;
	int specialState = 0;
	public int aniCount = 0;
	
	bool _Up = true;
	public Transform catchedTransform;
	public bool spiderIsActiving = false;
	public bool canDrop = false;
	private BCGameObj _BCGameObjScript;
	
	public bool catchedSomething = false;
	public bool catchedCollection = false;
	public Vector3 spiderVelocity;

	private int SpiderTime = 0;

	public GameObject SpiderTouchObj;

	// Use this for initialization
	void Start ()
	{
		po = initPos;
	}
	
	
	#region -------蜘蛛出现-------
	MiniItween _Mini;
	bool _Spider = false;
	public void SpiderStart()
	{
		// A call made during a run is queued rather than dropped; OnDropCoinFinished replays it.
		if(_Spider)
		{
			SpiderTime++;
			return;
		}
		_Spider = true;

		catchedSomething = false;
		transform.position = SelfPos;
		BCSoundPlayer.Play(MusicEnum.Spider);
		_Mini = MiniItween.MoveTo(gameObject,FristPos,0.8f);
		
		// Each step is chained by adding the next handler to the tween's myDelegateFunc.
		_Mini.myDelegateFunc += OnSpiderStartFinished;
	}
	
	void OnSpiderStartFinished()
	{
		StartCoroutine("SpiderCD"); //延迟0.5秒执行下一次移动 
		MyState = SpiderState.SpiderPlayAnimation;
		_SpiderWaitAniIndex = 0;
	}
	
	IEnumerator SpiderCD()
	{
		yield return new WaitForSeconds(0.5f);
		BCGameWorld.Instance.CanSpiderMove = true;
	}
	public void SpiderMove(Vector3 v)
	{
		
		// Only one move is accepted per appearance: the flag is cleared here and set again only by
		// SpiderCD after the next SpiderStart.
		if(!BCGameWorld.Instance.CanSpiderMove)
		{
			return;
		}
		
		MyState = SpiderState.SpiderWait;
		BCGameWorld.Instance.CanSpiderMove = false;
		targetPos = v;
		// targetPos keeps the full target, while the tween uses its x and z at height 10.5.
		v.y =10.5f;

		BCGameWorld.Instance.PlayAnimations(GameAniType.HaoQi);
		_Mini = MiniItween.MoveTo(gameObject,v,0.9f);

		_Mini.myDelegateFunc += OnSpiderMoveFinished;
	}
	
	void OnSpiderMoveFinished()
	{
		// The catch clip starts 0.1 seconds after arrival, and only then does _CanCatched let
		// OnTriggerEnter grab something.
		Invoke("PlaySpiderCatch",0.1f);
		MyState = SpiderState.SpiderDown;
		
	}
	
	void PlaySpiderCatch()
	{
		SpiderAnimation.Play("ZhuaJinBi");
		_CanCatched = true;

	}
	
	
	
	
	void SpiderUp()
	{
		Vector3 v = targetPos;
		v.y = 10.5f;

		_Mini = MiniItween.MoveTo(gameObject,v,0.9f);
		_Mini.myDelegateFunc += OnSpiderUpFinished;
		
	}
	
	void OnSpiderUpFinished()
	{
		// Closing the catch window before the trip to BasketPos stops OnTriggerEnter from grabbing
		// anything on the way.
		_CanCatched = false;

		_Mini = MiniItween.MoveTo(gameObject,BasketPos,0.9f);
		_Mini.myDelegateFunc += CanTouch;
	}
	
	void CanTouch()
	{
		SpiderTouchObj.SetActive(true);
	}
	
	public void DropCoin()
	{
		if(catchedSomething)
		{
			CancelInvoke("CheckDropPos");
			
			// If the carried object was destroyed, only the drop animation and finish step run.
			if(catchedTransform == null)
			{
				SpiderAnimation.Play("FangJinBi");
				Invoke("OnDropCoinFinished",1f);
				return;
			}
			
			catchedTransform.GetComponent<Collider>().enabled = true;
			catchedTransform.GetComponent<Rigidbody>().useGravity = true;
			catchedTransform.GetComponent<Rigidbody>().isKinematic = false;
			catchedTransform.parent = null;
		}
		SpiderAnimation.Play("FangJinBi");
		Invoke("OnDropCoinFinished",1f);
	}

	void OnDropCoinFinished()
	{
		_Spider = false;
		
		SpiderTouchObj.SetActive(false);

		// With queued runs left, the spider rises in 0.2 seconds and starts again; otherwise it
		// rises in 0.5 seconds and stops.
		if(SpiderTime >0 )
		{
			SpiderTime--;
			_Mini = MiniItween.MoveTo(gameObject,BasketUp,0.2f);
			_Mini.myDelegateFunc += SpiderStart;
		}
		else
		{
			_Mini = MiniItween.MoveTo(gameObject,BasketUp,0.5f);
			SpiderTime = 0;
		}
	}
	
	
	#endregion	
		
	private int _SpiderWaitAniIndex;
	private bool _CanCatched;
	
	// Update is called once per frame
	void Update ()
	{
		if(MyState == SpiderState.SpiderPlayAnimation)
		{
			if(!SpiderAnimation.isPlaying)
			{
				// The index is tested before it increments, so the idle clips alternate starting
				// with XiuXian02: 0 plays XiuXian02, 1 plays XiuXian01.
				if(_SpiderWaitAniIndex++%2 == 1)
				{
					SpiderAnimation.Play("XiuXian01");
				}
				else
				{
					SpiderAnimation.Play("XiuXian02");
				}
			}
			
			return;
		}
		if(MyState == SpiderState.SpiderDown && transform.position.y < 2.5f)
		{
			
			MyState = SpiderState.SpiderUp;
		}
		
		if(MyState == SpiderState.SpiderUp && transform.position.y > 17f)
		{
			OnSpiderUpFinished();
			MyState = SpiderState.SpiderWait;
		}
		
	}
	
	/// <summary>
	/// Puts the spider back at po and clears the catch and movement flags.
	/// </summary>
	void ResetSpider()
	{
		selfTransform.position = po;

		spiderIsActiving = false;
		po = initPos;
		catchedCollection = false;
		clicked = false;
		
		aniCount = 0;
		
		pacing = false;
		movedToTarget = false;
		catchedSomething = false;
		canDrop = false;
		
		specialState = 0;
	}
	void OnTriggerEnter(Collider other)
	{
		
		if(_CanCatched)
		{
			_BCGameObjScript = other.gameObject.GetComponent<BCGameObj>();

			// An object whose State is BCGameObjStateCode.被风暴打中 is not grabbed; the spider just
			// heads up.
			if(_BCGameObjScript != null && _BCGameObjScript.State==(int)BCGameObjStateCode.被风暴打中)
			{
				MyState = SpiderState.SpiderUp;
				return;
			}
			if(!catchedSomething)
			{
				// Only objects on layers 11, 9 or 15 are grabbed, and only one per run, because
				// catchedSomething stays set until the next SpiderStart.
				if(other.gameObject.layer == 11 ||
					other.gameObject.layer == 9 ||
					other.gameObject.layer == 15)
				{
					catchedTransform = other.transform;
					catchedSomething = true;
					// Making the object kinematic without gravity or a collider lets it ride as a
					// child of the spider.
					catchedTransform.GetComponent<Rigidbody>().useGravity = false;
					catchedTransform.GetComponent<Rigidbody>().isKinematic = true;
					catchedTransform.GetComponent<Collider>().enabled = false;
					
					if(catchedTransform && catchedTransform.gameObject.tag == "Coin")
					{
						catchedTransform.transform.localRotation = Quaternion.LookRotation(Vector3.zero);
					}
					catchedTransform.transform.parent = transform;
					if(catchedTransform.gameObject.tag == "COLLECTION"||catchedTransform.gameObject.tag == "Gift")
					{
						catchedTransform.position = new Vector3(catchedTransform.position.x, catchedTransform.position.y, catchedTransform.position.z);
						catchedTransform.transform.localPosition = Vector3.zero;
						catchedTransform.transform.localRotation = Quaternion.Euler(Vector3.zero);
					}
					else
					{
						catchedTransform.transform.position = new Vector3(catchedTransform.position.x, catchedTransform.position.y + 1.5f, catchedTransform.position.z);
						catchedTransform.transform.localPosition = Vector3.zero;
						catchedTransform.transform.localRotation = Quaternion.Euler(Vector3.zero);
					}
					MyState = SpiderState.SpiderUp;
					// CheckDropPos repeats every 0.1 seconds and keeps the object pinned until
					// DropCoin cancels it.
					InvokeRepeating("CheckDropPos",0,0.1f);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Re-pins the carried object at the spider's local origin and stops repeating once nothing is
	/// held or the object is gone. For tags other than COLLECTION or Gift it also sets the
	/// BCGameObj State: 在磁铁范围内 becomes 磁铁吸盘中_被吸出结束, and any other state except that one becomes
	/// 被吸盘住.
	/// </summary>
	void CheckDropPos()
	{
		if(catchedSomething == true)
		{
			if(catchedTransform == null)
			{
				CancelInvoke("CheckDropPos");
				return;
			}
			if(catchedTransform.tag=="COLLECTION" || catchedTransform.tag =="Gift")
			{
				catchedTransform.position = new Vector3(catchedTransform.position.x, catchedTransform.position.y, catchedTransform.position.z);
				catchedTransform.transform.localPosition = Vector3.zero;
				catchedTransform.transform.localRotation = Quaternion.Euler(Vector3.zero);
			}
			else
			{
				BCGameObj _GameObjScript = catchedTransform.gameObject.GetComponent<BCGameObj>();
				if(_GameObjScript.State == (int)BCGameObjStateCode.在磁铁范围内)
				{
					_GameObjScript.State = (int)BCGameObjStateCode.磁铁吸盘中_被吸出结束;
				}
				else if(_GameObjScript.State != (int)BCGameObjStateCode.磁铁吸盘中_被吸出结束)
				{
					_GameObjScript.State = (int)BCGameObjStateCode.被吸盘住;
				}
				catchedTransform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
				catchedTransform.localPosition = Vector3.zero;
				catchedTransform.localRotation = Quaternion.Euler(Vector3.zero);
			}
		}
		else
		{
			CancelInvoke("CheckDropPos");
		}
	}
		
}
