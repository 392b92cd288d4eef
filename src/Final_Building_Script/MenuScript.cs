/*
 * Shows one Start button below screen centre that loads the Level1 scene.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {


	void OnGUI(){
		Rect start = new Rect(Screen.width/2 - 42, 2* Screen.height/3 -30,84,60);
		if (GUI.Button(start, "Start!")){
			Application.LoadLevel("Level1");
		}
	}

}
