using UnityEngine;

public class chekPointManager : MonoBehaviour {
	public static int checkPoint ;
	private int lap;
	private int TotalLap = 2;
	
	// Use this for initialization
	void Start () {
		GetComponent <TextMesh> ().text ="Check Point " + checkPoint + " Lap " + lap;
	}
	
	// Update is called once per frame
	void Update () {
		// Four checkpoints make one lap. After TotalLap laps, scene 0 loads.
		if (checkPoint == 4) {
				lap +=1;
				checkPoint =0 ;
		}
		if (lap == TotalLap) {
				Application.LoadLevel(0);	
		}
		GetComponent <TextMesh> ().text ="Check Point " + checkPoint + " Lap " + lap;
	}
	
}
