/*
 * Raw combo record; Combo parses its Para string into weighted parameters.
 */
using UnityEngine;

public class ComboJson
{
	public int ID;
	
	public string Name;
	
	public string Para;
}
