/*
 * Game object that carries a list of gift IDs, initially empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class BCGift : BCGameObj {
	public List<int> GiftIDList = new List<int>();

}
