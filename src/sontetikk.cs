/*
 * Any collider that enters this trigger loads the end scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class sontetikk : MonoBehaviour {
	void OnTriggerEnter()
	{
		SceneManager.LoadScene ("end");
	}
}
