/*
 * Lowers the assigned audio source to 0.3 volume while the player is inside this trigger, and
 * restores full volume on exit.
 */
using UnityEngine;

public class NatureSes : MonoBehaviour {

	public AudioSource sesnesnesi;


	void OnTriggerEnter(Collider oyuncu){
		if (oyuncu.gameObject.tag == "Player") {
			sesnesnesi.volume = 0.3f;
		}
	}

	void OnTriggerExit(Collider oyuncu){
		if (oyuncu.gameObject.tag == "Player") {
			sesnesnesi.volume = 1f;
		}
	}
}
