/*
 * A BCGameObj subtype for collection items that adds no members.
 */
using UnityEngine;

public class BCCollection : BCGameObj {
	
}
