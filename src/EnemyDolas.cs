using UnityEngine;
public class EnemyDolas : MonoBehaviour {
	private void OnTriggerEnter(Collider hedeff) {
		if (enabled && hedeff.gameObject.tag == "hedef") {
			// Touching a "hedef" waypoint sends the agent on to that waypoint's next one. Trigger messages
			// reach this script while it is off too, so it checks enabled: RunCol turns it off for the chase.
			GetComponent<nesnetakip>().Target = hedeff.gameObject.GetComponent<HedefData>().next;
		}
	}
}
