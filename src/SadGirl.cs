/*
 * Activates baslaoyuncu three seconds after this object starts, waiting in a coroutine rather than
 * blocking.
 */
using UnityEngine;
using System.Collections;

public class SadGirl : MonoBehaviour {
	public GameObject baslaoyuncu;
	// Use this for initialization
	void Start () {
		StartCoroutine (ShowPlayerDelayed ());
	}
	IEnumerator ShowPlayerDelayed()
	{
		yield return new WaitForSeconds (3);
		baslaoyuncu.SetActive (true);
	}
}
