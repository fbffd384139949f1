// Stand-in for NGUI's UISprite: holds its sprite name and fill amount and tells the host when the sprite changes;
// no atlas, no rendering.
using UnityEngine;

public class UISprite : UIWidget
{
	/// <summary>Host hook: raised by the spriteName setter each time a sprite changes.</summary>
	public static System.Action<UISprite> SpriteChanged;

	string mSpriteName = "";

	float mFillAmount = 1f;

	public string spriteName
	{
		get { return mSpriteName; }
		set
		{
			string v = value ?? "";
			if (mSpriteName == v) return;
			mSpriteName = v;
			if (SpriteChanged != null) SpriteChanged(this);
		}
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
