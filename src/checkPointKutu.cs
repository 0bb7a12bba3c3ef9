/*
 * Adds one to the shared checkpoint count whenever an object tagged car enters.
 */
using UnityEngine;

public class checkPointKutu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider nesne)
	{
		if (nesne.gameObject.tag == "car") {
				chekPointManager.checkPoint +=1;
		}
	}
}
