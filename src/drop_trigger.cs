/*
 * Plays one of three pickup sounds, chosen at random, on each trigger entry.
 */
using UnityEngine;

public class drop_trigger : MonoBehaviour {
	public AudioSource [] audGetCoin = new AudioSource[3];
	
	void OnTriggerEnter(){
		audGetCoin[Random.Range(0,3)].Play();
	}
}
