using UnityEngine;

public class CameraScroll : MonoBehaviour {

	public Transform player;                        //Keeps track of the players Transform
	private Transform thisTransform;                //Keeps track of its own Transform
	private Vector3 velo;                           //Velocity used in SmoothDamp
	
	public float smoothrate = 0.8f;                 //Rate at which the camera will catch up to the target
	int milliseconds = 2000;
	
	// Use this for initialization
	void Start () {
		thisTransform = transform;
		// Starting SmoothDamp velocity; only its x and z are passed by ref below.
		velo = new Vector3(0.5f, 0, 0.5f);
		

		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = Vector3.zero;
		//position_x = player.position
		pos.x = Mathf.SmoothDamp(thisTransform.position.x, player.position.x, ref velo.x, smoothrate);
		
		//position_z
		pos.z = Mathf.SmoothDamp (thisTransform.position.z, player.position.z, ref velo.z, smoothrate);

		// Only x and z follow the player, and y keeps the camera's height.
		Vector3 newPosition = new Vector3(pos.x, transform.position.y, pos.z);

		
		// Slerp clamps t to 1, so once Time.time passes one second the camera moves straight to
		// newPosition.
		transform.position = Vector3.Slerp(transform.position, newPosition, Time.time); //For Smoother Motion

			
	}
}
