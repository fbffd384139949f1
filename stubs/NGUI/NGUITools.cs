// Stand-in for NGUI's NGUITools: the two helpers the game calls, as NGUI does them.
using UnityEngine;

public static class NGUITools
{
	/// <summary>Instantiates prefab as a child of parent, at the parent's origin, unrotated, unscaled, on its layer.</summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static void SetActive (GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
