/*
 * Controls the player. Arrow keys move it 6 units per second and turn it 5 degrees per physics
 * step, and an animator flag tracks movement. While invisible, its child material fades out.
 * Collecting objects tagged clothes raises a static score, and at five the main door loads the win
 * scene. OnGUI draws the score, time and an opening hint.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public Vector3 speed;       //The player's movement speed

	private Vector3 movement;   //The direction the player is running in
	private static string scoreText = "Clothes : 0/5";
	private static string timeText = "Time: 00.000 ";
	private static int score = 0;


	private GameObject player;


	//Location/Color for text
	public float angle;
	public GUIStyle gameUI;
	public GUIStyle scoreStyle;

	/// <summary>
	/// 0 means the hint has not started; a positive value is when OnGUI first showed it; -1, set
	/// after five seconds, hides it for good.
	/// </summary>
	private float messageShowingStart = 0;

	public bool invisible, wasInvisible;

	//this is for skill 1
	public float seconds, duration;
	private float time;
	public bool finished;

	// Use this for initialization
	void Start () {
		speed = new Vector3(5, 0, 5); // 5 units/sec on x and z
		GetComponentInChildren<Animator>().SetBool("isMoving", false);
		seconds = 0;
		duration = 1.0f;
		score = 0;
		transform.eulerAngles = new Vector3(0,angle,0);
		// Makes the timer count whole seconds from level load: loaded at Time.time 30.4 gives
		// timePassed -30.4, so at 42.9 Update shows 12.
		timePassed = (int)Time.timeSinceLevelLoad - Time.time;

		
	}

	public float timePassed;
	// Update is called once per frame
	void Update () {

		time = (int)(Time.time + timePassed);
		scoreText = "Clothes :  " + score + "/5";
		timeText = "Time:  " +  time;
		// While E is held, wasInvisible keeps the state from before the press, which the bed,
		// shower and wardrobe scripts check on key release.
		if(!Input.GetKey(KeyCode.E)) wasInvisible = invisible;
		if((messageShowingStart > 0) && (Time.time - messageShowingStart > 5)){
			messageShowingStart = -1;
		}
		
	}

	


	

	void FixedUpdate(){

		bool pressedUp = Input.GetKey(KeyCode.UpArrow);
		bool pressedDown = Input.GetKey(KeyCode.DownArrow);

		
		if (pressedUp)
		{
			transform.Translate(Vector3.forward * 6 * Time.deltaTime);
		}
		
		if (pressedDown)
		{
			transform.Translate(-Vector3.forward * 6 * Time.deltaTime);
		}
		
		
		if(Input.GetKey(KeyCode.RightArrow))
		{
			angle +=5;
			transform.eulerAngles = new Vector3(0,angle,0);
		}
		
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			angle -=5;
			transform.eulerAngles = new Vector3(0,angle,0);
		}

		
	
		//experiment
		if(pressedUp || pressedDown)
		{
			GetComponentInChildren<Animator>().SetBool("isMoving", true);
		}
		//running END
		else
		{
			GetComponentInChildren<Animator>().SetBool("isMoving", false);
		}

		if(invisible && Input.GetKeyDown(KeyCode.E)){

			invisible = false;
			seconds += Time.deltaTime;
			Color color = Color.white;
			float t = seconds/duration;
			color.a = Mathf.Lerp(0.0f,1.0f, t/0.9f);
			transform.GetChild(0).renderer.material.color = color;

		}


		if(invisible){
			
			seconds += Time.deltaTime;
			Color color = Color.white;
			float t = seconds/duration;
			// Dividing by 0.9 finishes the fade early: with duration 1, alpha drops from 1 to 0
			// over 0.9 seconds, and Lerp clamps it there.
			color.a = Mathf.Lerp(1.0f,0.0f, t/0.9f);
			transform.GetChild(0).renderer.material.color = color;
		}else {
			seconds = 0;
			rigidbody.velocity = movement;
		}

		


	}




	void OnTriggerEnter(Collider col){

		if(col.gameObject.tag == "clothes"){
			Destroy(col.gameObject);
			score = score+1;
			scoreText = "Score : " + score + "/5 Time:" + Time.time;
			audio.Play();
			if (score == 5)
			{
				finished = true;
			}
		}
		
		if (col.gameObject.tag == "MainDoor" && finished == true)
		{
			Debug.Log("Success");
			Application.LoadLevel("YouWin");
		}
		
	}

	void OnGUI(){

		GUI.Box(new Rect(110,100,200,30), scoreText, scoreStyle);
		GUI.Box (new Rect(110,50,200,30),timeText, scoreStyle);
		if(messageShowingStart == 0){
			messageShowingStart = Time.time;
		}
		if(messageShowingStart > 0){
			GUI.Box(new Rect(Screen.width/2 - 100,Screen.height-80,300,100),"Pick up your clothes and get out!!", gameUI);
		}
	}
}
