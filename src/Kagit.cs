using UnityEngine;

public class Kagit : MonoBehaviour {

	public GameObject not;
	private bool acik;

	// Update is called once per frame
	void Update () {
		// A click or Escape closes the note, once it has been open since an earlier frame, and gives back
		// the movement and interaction that were disabled when it opened.
		if (acik && (Input.GetMouseButtonDown (0) || Input.GetKeyDown(KeyCode.Escape))) {
			GameObject.FindWithTag ("Player").GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = true;
			GameObject.FindWithTag ("MainCamera").GetComponent<Raycast> ().enabled = true;
			not.SetActive (false);
		}
		acik = not.activeSelf;
	}
}
