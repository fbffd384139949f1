// Stand-in for NGUI's TweenAlpha: fades the first UIWidget on its object (or below) from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;

	public float to = 1f;

	UIWidget mWidget;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (mWidget == null) mWidget = GetComponentInChildren<UIWidget>();
		if (mWidget != null) mWidget.alpha = Mathf.Lerp(from, to, factor);
	}
}
