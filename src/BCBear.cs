/*
 * A BCGameObj subtype for bears that adds no members.
 */
using UnityEngine;
public class BCBear : BCGameObj {
	
}
