// Stand-in for the effects pack's CyreVik_PlayEgg: Go_FX would play the egg's particle effect; here it is logged.
using UnityEngine;

public class CyreVik_PlayEgg : MonoBehaviour
{
	/// <summary>How many times Go_FX was called on this object (for a run or test to show).</summary>
	public int Played;

	public void Go_FX ()
	{
		Played++;
		Debug.Log("[fx] egg effect played: " + name);
	}
}
