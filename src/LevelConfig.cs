/*
 * Turns a LevelJson row into a LevelUPReward by parsing its four strings character by character.
 * Reward and Special use the ItemID;Num@Weight|... layout, and Special is skipped when empty.
 * Unlock is a ;-separated list of IDs, and CoinDrop is Angle@Weight|... The shared token buffer
 * and flag are reset between sections so that leftover digits from one section can't leak into the
 * next.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelUpParameter
{
	public int ItemID;
	
	public int Num;
	
	public int Weight;
}
   
public class LevelUpCoinDropParamter
{
 	public float Angle;
		
	public int Weight;	
}

public class LevelJson
{
    public int Level;
	
    public int Exp;
	
	public string Reward;
	
	public string Special;
	
	public string Unlock;
	
	public string CoinDrop;
}

public class LevelUPReward
{
	public int Level;
	
	public int Exp;
	
	public List<LevelUpParameter> RewardList;
	
	public List<LevelUpParameter> SpecialList;
	
	public List<int> UnlockList;
	
	public List<LevelUpCoinDropParamter> CoinDropList;
   	
	/// <summary>
	/// Each list is created before parsing, so a row with no Special still has an empty SpecialList
	/// rather than null.
	/// </summary>
	public LevelUPReward (LevelJson c)
	{
		this.Level = c.Level;
		this.Exp = c.Exp;
		this.RewardList = new List<LevelUpParameter> ();
		this.SpecialList = new List<LevelUpParameter> ();
		this.UnlockList = new List<int> ();
		CoinDropList = new List<LevelUpCoinDropParamter> ();
		// Strtemp collects the characters since the last separator; IsChange marks that the
		// current character consumed them.
		string Strtemp = string.Empty;
		bool IsChange = false;
		LevelUpParameter para = new LevelUpParameter ();
		int iMax = c.Reward.Length;
		for (int i = 0; i < iMax; i++) {
			string str = c.Reward.Substring (i, 1);
			if (str.Equals (";")) {
				IsChange = true;
				para.ItemID = int.Parse (Strtemp);
			}
			if (str.Equals ("@")) {
				IsChange = true;
				para.Num = int.Parse (Strtemp);
			}
			if (str.Equals ("|")) {
				IsChange = true;
				para.Weight = int.Parse (Strtemp);
				this.RewardList.Add (para);
				para = new LevelUpParameter ();
			}
			if (IsChange) {
				Strtemp = string.Empty;
				IsChange = false;
			} else {
				Strtemp = Strtemp + str;
			}
			// The final entry has no trailing |, so it is closed here: "3001;1@5" ends by adding
			// an entry with Weight 5.
			if (i == iMax - 1) {
				IsChange = true;
				para.Weight = int.Parse (Strtemp);
				this.RewardList.Add (para);
			}
		}
		Strtemp = string.Empty;
		IsChange = false;
		para = new LevelUpParameter ();
		iMax = c.Special.Length;
		if (iMax != 0) {
			for (int i = 0; i < iMax; i++) {
				string str = c.Special.Substring (i, 1);
				if (str.Equals (";")) {
					IsChange = true;
					para.ItemID = int.Parse (Strtemp);
				}
				if (str.Equals ("@")) {
					IsChange = true;
					para.Num = int.Parse (Strtemp);
				}
				if (str.Equals ("|")) {
					IsChange = true;
					para.Weight = int.Parse (Strtemp);
					this.SpecialList.Add (para);
					para = new LevelUpParameter ();
				}
				if (IsChange) {
					Strtemp = string.Empty;
					IsChange = false;
				} else {
					Strtemp = Strtemp + str;
				}
				if (i == iMax - 1) {
					IsChange = true;
					para.Weight = int.Parse (Strtemp);
					this.SpecialList.Add (para);
				}
			}
		}
			
			// Unlock example: "3001;3002" gives [3001, 3002], with the second ID added at the last
			// character.
			Strtemp = string.Empty;
			IsChange = false;
			iMax = c.Unlock.Length;
			for (int i = 0; i < iMax; i++) {
				string str = c.Unlock.Substring (i, 1);
				if (str.Equals (";")) {
					IsChange = true;
					this.UnlockList.Add (int.Parse (Strtemp));
				}
				if (IsChange) {
					Strtemp = string.Empty;
					IsChange = false;
				} else {
					Strtemp = Strtemp + str;
				}
				if (i == iMax - 1) {	
					this.UnlockList.Add (int.Parse (Strtemp));
				}
			}
		
		Strtemp = string.Empty;
		IsChange = false;
		LevelUpCoinDropParamter Cpara = new LevelUpCoinDropParamter ();
		iMax = c.CoinDrop.Length;
		for (int i = 0; i < iMax; i++) {
			string str = c.CoinDrop.Substring (i, 1);
			// CoinDrop example: "30@2|-15.5@1" gives (30, 2) and (-15.5, 1).
			if (str.Equals ("@")) {
				IsChange = true;
				// Invariant culture makes "12.5" parse the same on devices whose locale uses a
				// comma as the decimal separator.
				Cpara.Angle = float.Parse (Strtemp, System.Globalization.CultureInfo.InvariantCulture);
			}
			if (str.Equals ("|")) {
				IsChange = true;
				Cpara.Weight = int.Parse (Strtemp);
				this.CoinDropList.Add (Cpara);
				Cpara = new LevelUpCoinDropParamter ();
			}
			if (IsChange) {
				Strtemp = string.Empty;
				IsChange = false;
			} else {
				Strtemp = Strtemp + str;
			}
			if (i == iMax - 1) {
				IsChange = true;
				Cpara.Weight = int.Parse (Strtemp);
				this.CoinDropList.Add (Cpara);
			}
		}
	}
}
