/*
 * Starts the chase when the player enters this trigger. The enemy switches to the run animations,
 * speeds up to 18, stops its waypoint patrol and targets the player.
 */
using UnityEngine;

public class RunCol : MonoBehaviour {

	public RuntimeAnimatorController runanim;
	public GameObject dusmann;
	void OnTriggerEnter (Collider oyuncuu)
	{
		if (oyuncuu.gameObject.tag == "Player") {
			dusmann.GetComponent<Animator> ().runtimeAnimatorController = runanim;
			dusmann.GetComponent<EnemyDolas> ().enabled = false;
			dusmann.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 18f;
			dusmann.GetComponent<nesnetakip> ().Target = GameObject.FindWithTag ("Player").transform;
		}
	}
}
