using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GUIStyle btnStart;
	public GUIStyle btnQuit2;
	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height/2+20, 200, 50),"Start Game", btnStart)){
			// Loads build index 1, so the scene order in build settings decides which level
			// starts.
			Application.LoadLevel(1);
		}
		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height/2+100, 200, 50),"Quit",btnQuit2)){
			Application.Quit();
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
