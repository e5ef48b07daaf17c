/*
 * Steers this NavMeshAgent to Target's current position every frame, so moving or reassigning
 * Target redirects it.
 */
using UnityEngine;

public class nesnetakip : MonoBehaviour {

	private UnityEngine.AI.NavMeshAgent agent;
	public Transform Target;
	
	void Start ()
	{
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
	}
	 

	void Update () {
		agent.destination = Target.position;
	}
}
