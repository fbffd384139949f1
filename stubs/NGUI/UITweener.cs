// Stand-in for NGUI's UITweener: runs a factor from 0 to 1 over `duration` after `delay`, then tells `eventReceiver`.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;

	public float duration = 1f;

	public GameObject eventReceiver;

	public string callWhenFinished;

	bool mStarted = false;
	float mStartTime = 0f;
	float mFactor = 0f;
	float mDirection = 1f;

	// Protected, not private: the engine finds life-cycle methods of a subclass's base by reflection.
	protected void Update ()
	{
		float time = Time.time;
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		float amountPerDelta = (duration > 0f) ? 1f / duration : 1000f;
		mFactor += amountPerDelta * mDirection * Time.deltaTime;

		if (mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor, true);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			// Stop unless the receiver played it again.
			if ((mFactor == 1f && mDirection > 0f) || (mFactor == 0f && mDirection < 0f))
				enabled = false;
		}
		else
		{
			OnUpdate(mFactor, false);
		}
	}

	/// <summary>Plays forward (towards `to`) or in reverse (towards `from`).</summary>
	public void Play (bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>Plays the other way from where it stands (UIButtonTween's Toggle direction).</summary>
	public void Toggle ()
	{
		mDirection = (mFactor > 0f) ? -1f : 1f;
		enabled = true;
	}

	protected abstract void OnUpdate (float factor, bool isFinished);
}
