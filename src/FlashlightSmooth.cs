/*
 * Moves this light to the main camera's position each frame and eases its rotation toward the
 * camera's rotation. The F key turns it on or off together with a second light object.
 */
using UnityEngine;

public class FlashlightSmooth : MonoBehaviour {

	public float hiz;
	public GameObject pointlightt;

	void Update () {
		transform.position = GameObject.FindWithTag("MainCamera").transform.position;
		// Slerp by hiz times deltaTime closes that share of the remaining angle each frame. For
		// example, hiz 10 at 60 fps moves about a sixth of the way.
		transform.rotation = Quaternion.Slerp (transform.rotation, GameObject.FindWithTag ("MainCamera").transform.rotation, (hiz*Time.deltaTime));

        if (Input.GetKeyDown(KeyCode.F))
        {
            if (GetComponent<Light>().enabled == true)
            {
                pointlightt.SetActive(false);
                GetComponent<Light>().enabled = false;
            }
            else
            {
                GetComponent<Light>().enabled = true;
                pointlightt.SetActive(true);
            }
        }
	}
}
