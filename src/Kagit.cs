using UnityEngine;

public class Kagit : MonoBehaviour {

	public GameObject not;

	// Update is called once per frame
	void Update () {
		// A click or Escape closes the note and gives back the movement and interaction that were
		// disabled when it opened.
		if (Input.GetMouseButtonDown (0) || Input.GetKeyDown(KeyCode.Escape)) {
			GameObject.FindWithTag ("Player").GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = true;
			GameObject.FindWithTag ("MainCamera").GetComponent<Raycast> ().enabled = true;
			not.SetActive (false);
		}
	}
}
