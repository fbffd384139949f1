// Stand-in for NGUI's UILabel: holds its text and tells the host when it changes; no font, no rendering.
using UnityEngine;

public class UILabel : UIWidget
{
	/// <summary>Host hook: raised by the text setter each time a label's text changes.</summary>
	public static System.Action<UILabel> TextChanged;

	string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			string v = value ?? "";
			if (mText == v) return;
			mText = v;
			if (TextChanged != null) TextChanged(this);
		}
	}
}
