using UnityEngine;

public class isikKontrol : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Intensity changes by 1 per second, between 0 and 0.8.
		if (Input.GetButton ("Jump")) {
				light.intensity+=Time.deltaTime;
				light.intensity = Mathf.Clamp(light.intensity,0,0.8f);
		} else {
			light.intensity-=Time.deltaTime;
			if (light.intensity <= 0) {
				light.intensity = 0;
			}
		}
	}
}
