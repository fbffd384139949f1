/*
 * Plain record pairing an asset name with a resource name and type.
 */
using UnityEngine;

public class GameAssetJson
{
    public string Name;
	
	public string ResName;
	
	public int Type;
}
