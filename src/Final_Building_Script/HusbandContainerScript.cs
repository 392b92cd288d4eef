/*
 * Drives a NavMesh enemy. Each frame it checks whether the tagged player is within angleOfView
 * degrees of its forward axis and is the first thing hit by a ray cast from one unit ahead of it.
 * If so, and the player is not invisible, it locks on for good: it chases the player and loads the
 * GameOver scene within one unit. Otherwise it walks to waypoints.
 */
using UnityEngine;
using System.Collections.Generic;

public class HusbandContainerScript : MonoBehaviour {
	[SerializeField]
	public List<Transform> waypoints;
	public NavMeshAgent navMeshAgent;
	int counter;
	Random random;
	public GameObject player;
	bool isPlayerFound;
	public int angleOfView = 90;
	// Use this for initialization
	void Start () {
		counter = 0;
		isPlayerFound = false;
		navMeshAgent = GetComponent<NavMeshAgent>();
		random = new Random();
		player = GameObject.FindGameObjectWithTag ("Player");
		Debug.Log (transform.up.ToString()+" "+transform.forward.ToString()+" "+transform.right.ToString());
	}
	
	// Update is called once per frame
	void Update () {
		if (Mathf.Abs (Vector3.Angle (transform.forward, player.transform.position - transform.position)) < angleOfView) {
			Vector3 direction = player.transform.position - transform.position;
			RaycastHit hit;
			if(Physics.Raycast(transform.position+transform.forward,direction.normalized,out hit)){
				if(hit.collider.gameObject==player && !player.GetComponent<PlayerScript>().invisible){
					Debug.Log("player in sight");
					isPlayerFound = true;
					transform.position+= (player.transform.position-transform.position).normalized*5*Time.deltaTime;
				}
			}
		}
		Vector3 next = waypoints[counter].position;
		if(isPlayerFound){
			next = player.transform.position;
			if(Vector3.Distance(transform.position,player.transform.position)<1){
				Application.LoadLevel("GameOver");
			}
		}
		navMeshAgent.SetDestination (next);
			// The integer Range excludes its upper bound, so the random next index always stays
			// inside waypoints.
			if(!isPlayerFound && Vector3.Distance(transform.position,waypoints[counter].position)<1){
			counter = UnityEngine.Random.Range(0,waypoints.Count);
		}
	}
}
