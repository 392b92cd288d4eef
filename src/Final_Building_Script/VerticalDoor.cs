using UnityEngine;

public class VerticalDoor : MonoBehaviour {

	public Vector3 open;
	public bool isOpened;
	// Use this for initialization
	void Start () {
		isOpened = false;
		open = new Vector3(0f,0f,0f);
	
	}
	
	// Update is called once per frame
	void Update () {

	}


	void OnTriggerEnter2D(Collider2D col){
		
		if (col.gameObject.tag == "Player")
		{
			// Rotates the parent 90 degrees, with the direction set by which side the player is
			// on, and it turns again on each entry.
			if(col.transform.position.x < transform.position.x){
				transform.parent.Rotate(0,0,90);
			}else{
				transform.parent.Rotate(0,0,-90);
			}
		}
		
	}

}
