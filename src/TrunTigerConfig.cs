/*
 * Builds TurnWeight objects from TurnJson rows, each carrying its own ID and Weight plus a
 * TurnInfo list parsed from Para. Para uses ItemID;Num@Weight entries joined by |, so each item
 * has its own weight inside the list while the whole TurnWeight has another.
 */
using UnityEngine;
using System.Collections.Generic;
public class TurnJson
{
	public int ID;
	
	public string Para;
	
	public int Weight;
}
public class TurnInfo
{
	public int ItemID;
	public int Num;
	public int Weight;
}

public class TurnWeight
{
	public int ID;
	
	public List<TurnInfo> TurnInfoList;
	
	public int Weight;
	
	public TurnWeight (TurnJson tj)
	{
		this.ID = tj.ID;		
		this.Weight = tj.Weight;
		TurnInfoList = new List<TurnInfo> ();
		string Strtemp = string.Empty;
		bool IsChange = false;
		TurnInfo para = new TurnInfo ();
		for (int i = 0, iMax = tj.Para.Length; i < iMax; i++) {
			string str = tj.Para.Substring (i, 1);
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
				this.TurnInfoList.Add(para);
				para = new TurnInfo ();
			}
			if (IsChange) {
				Strtemp = string.Empty;
				IsChange = false;
			} else {
				Strtemp = Strtemp + str;
			}
			// The last entry has no trailing |, so it is added here.
			if (i == iMax - 1) {
				IsChange = true;
				para.Weight = int.Parse (Strtemp);
				this.TurnInfoList.Add(para);
			}
		}
	}
}
