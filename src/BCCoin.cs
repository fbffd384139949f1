/*
 * A BCGameObj coin with two settable flags, Melt and KillBear.
 */
using UnityEngine;

public class BCCoin : BCGameObj {
	

	public bool Melt{get;set;}
	public bool KillBear{get;set;}
	
}
