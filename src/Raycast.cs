/*
 * Handles interaction from the camera. Each frame it casts forward rays for doors (tag kapi,
 * within 6), notes (kagit, within 4) and bleach pickups (camasirsuyu, within 5). A hit turns the
 * crosshair red, and a left click acts on it. While bleach is held, a right click drinks it and
 * ends the run. Jumpscare reads and clears HaveCamasirSuyu.
 */
using UnityEngine;


using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class Raycast : MonoBehaviour {

	private	RaycastHit hit;
	public Image Crosshair;
	public bool HaveCamasirSuyu;
	public GameObject maincamasirsuyu;
	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update () {
		// Reset to white every frame, because any of the three checks below may turn it red.
		Crosshair.color = Color.white;
		if (Physics.Raycast (transform.position, transform.forward, out hit, 6)) {
			if (hit.transform.tag == "kapi") {
				Crosshair.color = Color.red;
				// Unlocked doors toggle, while locked ones only play the door's own AudioSource.
				if (!hit.transform.GetComponent<kapi>().isLocked)
				{
					if (Input.GetMouseButtonDown (0))
					{
						hit.transform.gameObject.GetComponent<kapi>().kapiOynat();
					}
				}
				else
				{
					if (Input.GetMouseButtonDown(0)) {
						hit.transform.gameObject.GetComponent<AudioSource>().Play();
                    }
				}
			}
		}
		if (Physics.Raycast (transform.position, transform.forward, out hit, 4)) {
			if (hit.transform.tag == "kagit") {
				Crosshair.color = Color.red;
				if (Input.GetMouseButtonDown (0)) {
					GameObject.FindWithTag ("Player").GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().enabled = false;
					// Disabling this script and the controller freezes looking and movement while
					// the note is open. Kagit turns both back on when the note closes.
					GetComponent<Raycast> ().enabled = false;
					hit.transform.gameObject.GetComponent<Kagit> ().not.SetActive (true);
				}
			}
		}
		if (Physics.Raycast (transform.position, transform.forward, out hit, 5)) {
			if (hit.transform.tag == "camasirsuyu") {

				Crosshair.color = Color.red;
				// Only one bottle can be held at a time; further pickups stay in place until it is
				// spent.
				if (HaveCamasirSuyu == false) {
					if (Input.GetMouseButtonDown (0)) {
						Destroy (hit.transform.gameObject);

						maincamasirsuyu.SetActive (true);
						HaveCamasirSuyu = true;
					}
				}

			}
		}

		if (Input.GetMouseButtonDown (1)) {
			if (HaveCamasirSuyu == true) {
				// Drinking removes the enemy and the player's controller, starts the Main animator
				// and loads YouDied 3.5 seconds later.
				Destroy (GameObject.Find("Enemy"));
				GameObject.Find ("Main").GetComponent<Animator> ().enabled = true;
				Destroy (GameObject.FindWithTag ("Player").GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>());
				HaveCamasirSuyu = false;
				StartCoroutine (suyuic());
			}
		}
	}
	IEnumerator suyuic(){
		yield return new WaitForSeconds (3.5f);
		Screen.lockCursor = false;
		SceneManager.LoadScene ("YouDied");
	}
}
