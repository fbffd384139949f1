/*
 * Collection config record; BCObjManager reads its three parameters by ID.
 */
using UnityEngine;

public class BCCollectionInfo
{
	public int ID;

	public string description;

	public string MaskUISprite;
	
	public float parameter1;
	
	public float paramete2;
	
	public float paramete3;
}
