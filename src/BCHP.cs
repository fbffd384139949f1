using UnityEngine;

public class BCHP : MonoBehaviour {
	
	public GameObject HP2;
	public int Max;
	int _CurrentHP;
	float _Length;
	float _OneBood;
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// max should be above 0, because 0 makes the per-point length infinite. For example, bar scale
	/// 2 with max 4 gives 0.5 per point.
	/// </summary>
	public void SetHPMax(int max)
	{
		Max = max;
		_CurrentHP = Max;
		_Length = HP2.transform.localScale.x;
		_OneBood = _Length / Max;
	}
	
	public void SubHP()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
