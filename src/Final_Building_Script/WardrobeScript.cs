using UnityEngine;

public class WardrobeScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionStay(Collision collision){
		if(Input.GetKeyUp(KeyCode.E)){

			PlayerScript player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
			// Releasing E hides the player if they were not hidden before the press, and otherwise
			// unhides them.
			player.invisible = !player.wasInvisible;
		}
	}
}
