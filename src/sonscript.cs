/*
 * Returns to the Menu scene ten seconds after this object starts, waiting in a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class sonscript : MonoBehaviour {

	// Use this for initializations
	void Start () {
		StartCoroutine (sonuncu ());
	}

	IEnumerator sonuncu(){
		yield return new WaitForSeconds (10);
		SceneManager.LoadScene ("Menu");
	}
	
}
