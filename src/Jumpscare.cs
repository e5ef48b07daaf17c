/*
 * A trigger that follows the enemy and decides what happens when it touches the player. Without
 * bleach, as read from Raycast.HaveCamasirSuyu, the player is destroyed, the jumpscare camera is
 * shown and YouDied loads three seconds later. With bleach, the bleach is spent, the trigger
 * pauses for a second and the enemy goes back to patrolling. When the use counter reaches zero,
 * the morning ending plays instead.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.SceneManagement;
using System.Collections;
public class Jumpscare : MonoBehaviour {

	public Animator mainanim;
	public Animator headanim;
	public GameObject jumpcam;
	public GameObject dusman;
	public RuntimeAnimatorController walkanim;
	public GameObject MainCamas;
	/// <summary>
	/// Starts at 9 and drops by one for each bleach encounter. The ending runs only when it equals
	/// exactly 0.
	/// </summary>
	public float camasirsuyuleft = 9f;
	public GameObject player2;
	public GameObject kamerayokol;
	public AudioClip morningnature;
	public GameObject sontetik;
	void OnTriggerEnter (Collider player){
		if (player.gameObject.tag == "Player") 
		{
			if (GameObject.FindWithTag ("MainCamera").GetComponent<Raycast> ().HaveCamasirSuyu == false) {
				Destroy (player.gameObject);
				jumpcam.SetActive (true);
				mainanim.enabled = false;
				headanim.enabled = true;
				StartCoroutine (dying ());
				Screen.lockCursor = false;
			}
			else
			{
                MainCamas.SetActive(false);
				// Turning the collider off, then back on in colliderduzel a second later, stops
				// the trigger from firing again straight away.
				GetComponent<SphereCollider> ().enabled = false;
				StartCoroutine(colliderduzel());
				GameObject.FindWithTag("MainCamera").GetComponent<Raycast>().HaveCamasirSuyu = false;
				// Holding bleach spends it and sends the enemy back to walking toward hedef2, patrolling again.
				dusman.GetComponent<nesnetakip>().Target = GameObject.Find("hedef2").transform;
				dusman.GetComponent<Animator>().runtimeAnimatorController = walkanim;
				dusman.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 5.5f;
				dusman.GetComponent<EnemyDolas>().enabled = true;
				camasirsuyuleft = camasirsuyuleft - 1;
				if (camasirsuyuleft == 0)
				{
					Destroy (player.gameObject);
					jumpcam.SetActive (true);
					mainanim.enabled = false;
					headanim.enabled = true;
					Screen.lockCursor = true;
					GameObject.Find("Terrain").GetComponent<GeceGunduz>().isMorning = true;
					StartCoroutine (son());
				}
			
			}
	}
}
	IEnumerator colliderduzel()
	{
		yield return new WaitForSeconds(1);
		GetComponent<SphereCollider> ().enabled = true;
	}
		// Update is called once per frame
	void Update () {
		// Keeps this trigger on the enemy's position each frame, so it acts as the enemy's catch
		// range.
		transform.position = dusman.transform.position;
	}
	IEnumerator dying(){
		yield return new WaitForSeconds (3);
		SceneManager.LoadScene ("YouDied");
	}
	/// <summary>
	/// Ending sequence: shows kamerayokol for three seconds and then removes it. It then activates
	/// player2, switches Farm's audio to the morning clip, removes the enemy and activates the
	/// final trigger.
	/// </summary>
	IEnumerator son()
	{
		yield return new WaitForSeconds (3);
		kamerayokol.SetActive (true);
		yield return new WaitForSeconds (3);
		Destroy (kamerayokol);
		player2.SetActive (true);
		GameObject.Find("Farm").GetComponent<AudioSource>().clip = morningnature;
		// Turning the AudioSource off and on again restarts it with the new clip if it is set to
		// play on awake.
		GameObject.Find("Farm").GetComponent<AudioSource>().enabled = false;
		GameObject.Find("Farm").GetComponent<AudioSource>().enabled = true;
		Destroy (GameObject.Find ("Enemy"));
		sontetik.SetActive (true);	
	}
}
