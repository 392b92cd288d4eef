using UnityEngine;

public class ShowerScript : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	


	}
	void OnCollisionStay(Collision collision){
		PlayerScript player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
		// Checking wasInvisible stops the E press that ended hiding from starting it again on
		// release.
		if(Input.GetKeyUp(KeyCode.E)){
						if(!player.invisible && !player.wasInvisible){
							player.invisible = true;
						}
		}
	}
}
