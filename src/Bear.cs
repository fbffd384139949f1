/*
 * Tracks a bear's hit points. Each collision with a Coin-tagged object costs one point, rescales
 * the health bar set by AddHP and pushes the coin back. At zero the bar shrinks, the bear stops
 * reacting and BearManage is told.
 */
using UnityEngine;

public class Bear : MonoBehaviour {

	public int Blood;
	public int CurrentBlood;
	UISlicedSprite _BearHPBar;

	public int ID;
	private float _BearLiveTime;
	private float _Free1Time;
	private float _Free2Time;
	
	// Use this for initialization
	void Start () {
		CurrentBlood = Blood;
		_BearLiveTime = Time.time;
		_Free1Time = Random.Range(7.0f,9.0f);
		_Free2Time = Random.Range(16.0f,18.0f);
		
		_Dead = false;
	}
	
	public void AddHP(GameObject hp)
	{
		_BearHPBar = hp.GetComponentInChildren<UISlicedSprite>();
	}
	
	bool _Dead;
	void OnCollisionEnter (Collision collisionInfo) {
		
		if(_Dead)
			return;
		
		if(collisionInfo.gameObject.tag == "Coin")
		{
			CurrentBlood -- ;
		}
		else
		{
			return;
		}
		
		 if(CurrentBlood == 0 )
		{
			WhenBearKilled();
		}
		else
		{
			WhenBearHurted();
		}

		collisionInfo.rigidbody.velocity = Vector3.back * 5;
	}
	
	void WhenBearHurted()
	{
		// Bar width is 100 times the remaining fraction: Blood 5 and CurrentBlood 3 give 60.
		_BearHPBar.transform.localScale = 
			new Vector3(100f *  CurrentBlood / Blood, _BearHPBar.transform.localScale.y, _BearHPBar.transform.localScale.z);
	}
	
	void WhenBearKilled()
	{
		_BearHPBar.transform.localScale = new Vector3(0.01f,0.01f,0.01f);

		_Dead = true;
		BearManage.Instance.WhenBearKilled(ID, transform);
	}
	
}
