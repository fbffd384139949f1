// Stand-in for NGUI's UIWidget: the base of sprites and labels; holds its alpha and draws nothing.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	float mAlpha = 1f;

	public float alpha
	{
		set { mAlpha = value; }
	}

	public virtual void MakePixelPerfect () { }
}
