/*
 * Parses a ComboJson's Para string into weighted item entries. Each entry is written
 * ItemID;Num@Weight and entries are joined by |, so "1001;5@10|2001;1@3" yields (1001,5,10) and
 * (2001,1,3). The last entry is added when the final character is reached, not by a separator. An
 * empty Para leaves ParaArray empty, and a non-numeric token makes int.Parse throw.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinComboParameter
{
	public int ItemID;
	
	public int Num;
	
	public int Weight;
}
public class Combo
{
	public int ID;
	
	public string Name;
	
	public List<CoinComboParameter> ParaArray;
	
	public Combo (ComboJson c)
	{
		this.ID = c.ID;
		this.Name = c.Name;
		this.ParaArray = new List<CoinComboParameter> ();
		string Strtemp = string.Empty;
		bool IsChange = false;
		CoinComboParameter para = new CoinComboParameter ();
		for (int i = 0, iMax = c.Para.Length; i < iMax; i++) {
			string str = c.Para.Substring (i, 1);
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
				this.ParaArray.Add (para);
				para = new CoinComboParameter ();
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
				this.ParaArray.Add (para);
			}
		}
	}
}
