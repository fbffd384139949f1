/*
 * Item definition, deserialized one JSON line at a time into BCObjManager's ID-keyed dictionary.
 */
using UnityEngine;

public class BCObj
{

	public int ID;

	public string Name;

	public int Type;

	/// <summary>
	/// 模型或贴图名字，是对物品模型或贴图的引用
	/// </summary>
	public string Res;

	public string Icon;

	public int Exp;

	public int Vaule;

	public int Level;
}
