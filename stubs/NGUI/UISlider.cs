// Stand-in for NGUI's UISlider: holds its value between 0 and 1; no thumb, no rendering.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
