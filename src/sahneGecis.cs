using UnityEngine;

public class sahneGecis : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetButtonDown fires once per press and loads scene index 1.
		if (Input.GetButtonDown ("Fire1")) {
		
			Application.LoadLevel (1);
		
		}
	
	}
}
