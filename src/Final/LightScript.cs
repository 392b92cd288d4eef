using UnityEngine;

public class LightScript : MonoBehaviour {

	public Light light;
	float dx = 0.03f;
	// Use this for initialization
	void Start () {
		light = GetComponent<Light>();
	
	}
	
	// Update is called once per frame
	void Update () {
	// Intensity swings between about 2 and 3.5, with dx changing sign at each bound.
	if(light.intensity + dx < 3.5){
			light.intensity += dx;
		}else{
			dx = -dx;
		}
		if(light.intensity < 2){
			dx = -dx;
		}
	}
}
