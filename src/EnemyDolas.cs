using UnityEngine;
public class EnemyDolas : MonoBehaviour {
	private void OnTriggerEnter(Collider hedeff) {
		if (hedeff.gameObject.tag == "hedef") {
			// Touching a "hedef" waypoint sends the agent on to that waypoint's next one.
			GetComponent<nesnetakip>().Target = hedeff.gameObject.GetComponent<HedefData>().next;
		}
	}
}
