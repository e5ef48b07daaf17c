/*
 * Waypoint link: next is where EnemyDolas sends the agent on contact.
 */
using UnityEngine;

public class HedefData : MonoBehaviour {

	public Transform next;
}
