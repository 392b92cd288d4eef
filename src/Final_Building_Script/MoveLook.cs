/*
 * Moves the object on the x-z plane with WASD by fixedDeltaTime units per frame and eases its
 * rotation toward the direction of that step.
 */
using UnityEngine;

public class MoveLook : MonoBehaviour {
	public float lookSpeed = 10;
	
	private Vector3 curLoc;
	private Vector3 prevLoc;
	// Update is called once per frame
	void Update () {
		InputListen ();
		transform.position = curLoc;
		// position minus prevLoc is this frame's step, because prevLoc holds the position set last
		// frame, so the object turns to face its motion.
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (transform.position - prevLoc), Time.fixedDeltaTime * lookSpeed);
	}
	
	void InputListen()
	{
		prevLoc = curLoc;
		curLoc = transform.position;
		//Key Left
		if(Input.GetKey(KeyCode.A))
		{
			curLoc.x -= 1 * Time.fixedDeltaTime;
		}
		//Key Right
		if(Input.GetKey(KeyCode.D))
		{
			curLoc.x += 1 * Time.fixedDeltaTime;
		}

      		if(Input.GetKey(KeyCode.W))
		{

			curLoc.z += 1 * Time.fixedDeltaTime;
		}

		if(Input.GetKey(KeyCode.S))
		{

			curLoc.z -= 1 * Time.fixedDeltaTime;
			Debug.Log("asdfas");
		}

		if(Input.GetKey(KeyCode.K))
		{
			transform.Rotate(new Vector3(0,1,0),100);
			
			
		}
		
	}
}
