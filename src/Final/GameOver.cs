/*
 * Draws Retry and Quit buttons centred on screen: Retry loads scene index 0 and zeroes the
 * referenced player's timePassed, and Quit exits the application.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	public GUIStyle btnRetry;
	public GUIStyle btnQuit;
	public PlayerScript player = new PlayerScript();

	void OnGUI(){
	
		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height/2+30, 200, 50),"Retry",btnRetry)){
				Application.LoadLevel(0);
				player.timePassed = 0;
		}
		if(GUI.Button(new Rect(Screen.width/2-100, Screen.height/2+100, 200, 50),"Quit",btnQuit)){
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
