// Stand-in for NGUI's UIButtonTween: plays the tweens on its tweenTarget when clicked or when Play is called.
using UnityEngine;
using AnimationOrTween;

public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;

	public Direction playDirection = Direction.Forward;

	void OnClick ()
	{
		if (enabled) Play(true);
	}

	public void Play (bool forward)
	{
		GameObject go = (tweenTarget == null) ? gameObject : tweenTarget;
		if (!go.activeInHierarchy) return;
		if (playDirection == Direction.Reverse) forward = !forward;
		foreach (UITweener tw in go.GetComponents<UITweener>())
		{
			if (playDirection == Direction.Toggle) tw.Toggle();
			else tw.Play(forward);
		}
	}
}
