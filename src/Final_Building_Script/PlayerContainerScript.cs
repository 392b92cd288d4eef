using UnityEngine;

public class PlayerContainerScript : MonoBehaviour {
	public Transform destination;
	public NavMeshAgent navMeshAgent;
	// Use this for initialization
	void Start () {
		navMeshAgent = GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {
		// With no destination assigned, the agent gets no new target.
		if (destination != null) {
			navMeshAgent.SetDestination (destination.position);
		}
	}
}
