/*
 * Patrols a character in the 2D plane. Each frame it steps toward the tagged player at 5 units per
 * second when they are within 22.5 degrees of its up axis and closer than 10 units. It also visits
 * waypoints in order, pausing pauseDuration seconds at each, and restarts from the first when loop
 * is set.
 */
using UnityEngine;

public class HusbandScript : MonoBehaviour {
	public Vector3 playerPosition;
	public Transform[] waypoint;
	public float patrolSpeed = 3f;
	public bool loop = true;
	public float dampingLook = 6f;
	public float pauseDuration;
	private float curTime;
	
	private int currentWaypoint;
	private Rigidbody2D character;
	
	// Use this for initialization
	void Start () {
		character = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		playerPosition = GameObject.FindGameObjectWithTag ("Player").transform.position;
		if (Vector3.Angle(transform.up, playerPosition - transform.position) < 22.5 && Vector3.Distance(playerPosition, transform.position) < 10)
		{
			transform.position += (playerPosition - transform.position).normalized * 5 *Time.deltaTime;
		}
		if (currentWaypoint < waypoint.Length)
		{
			patrol ();
		}
		else if (loop)
		{
			currentWaypoint = 0;
		}
	}


	
	void patrol()
	{
		Vector3 destination = waypoint [currentWaypoint].position;
		destination.z = transform.position.z;
		Vector3 displacement = destination - transform.position;
		if (displacement.magnitude < 0.5f)
		{
			if (curTime == 0)
				curTime = Time.time;
			if (Time.time - curTime >= pauseDuration)
			{
				currentWaypoint++;
				curTime = 0;
			}
		}
		else
		{
			// Atan2(-x, y) gives the z angle that turns the local up axis along the displacement;
			// for example, displacement (1,0) gives -90 degrees, pointing up toward +x.
			float angleZ = Mathf.Atan2(-displacement.x,displacement.y)*Mathf.Rad2Deg;
			transform.rotation = Quaternion.AngleAxis(angleZ, Vector3.forward);
			transform.position = Vector3.MoveTowards(transform.position, destination, 0.05f);
		}
	}
}
