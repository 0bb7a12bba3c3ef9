/*
 * Drives a four-wheel car through its WheelColliders from the Vertical, Horizontal and Jump
 * inputs, and draws a speedometer dial. Each Update first decides on a coasting brake using last
 * frame's speed. It then recomputes speed, spins and steers the wheel meshes, applies or cuts
 * torque around maxSpeed, narrows steering as speed rises, and handles the handbrake.
 */
using UnityEngine;

public class arackontrol : MonoBehaviour {
	public WheelCollider 					FlWheel;
	public WheelCollider					FRWheel;
	public WheelCollider 					BLWheel;
	public WheelCollider 					BRWheel;
	
	private float 							currentSpeed;
	
	//Tekerleklerin donmesi icin
	public Transform 						fl;
	public Transform 						fr;
	public Transform 						bl;
	public Transform 						br;
	
	public Texture2D 						kadran;
	public Texture2D 						pointer;
	
	/// <summary>
	/// Limit in the same km/h units as currentSpeed; at or above it, motor torque is cut and
	/// steering uses its smallest factor.
	/// </summary>
	private float 							maxSpeed 		=	200;
	private float 							motorTorque 	=	115;
	private float 							brakeTorque 	=	120;
	/// <summary>
	/// Set while coasting, so the later no-handbrake branch leaves the light coasting brake
	/// applied.
	/// </summary>
	private bool 							yavasla;
	public ParticleSystem Lparticle;
	
	void OnGUI(){
		//Kadran
		GUILayout.BeginArea(new Rect(Screen.width - 256, Screen.height - 256, 256,256));
		GUI.DrawTexture(new Rect(0,0,256,256),kadran);
		// The needle angle is speed times 1.4 plus a 30-degree offset: 0 km/h gives 30 degrees and
		// 200 gives 310.
		GUIUtility.RotateAroundPivot(currentSpeed*1.4f + 30, new Vector2(128,128));
		GUI.DrawTexture(new Rect(0,0,256,256),pointer);

		GUILayout.EndArea();
		
	
	}
	
	void Start(){
	
		Lparticle.transform.active = false;
		
	}
	
	void Update () {
		
		//Fren Control
		if (currentSpeed > 0 && Input.GetAxis("Vertical") * FlWheel.rpm <= 0){
			// Moving with no throttle the way the wheels turn. currentSpeed still holds last frame's
			// value here; it is recomputed further down.
			yavasla = true;
		}else{
			yavasla = false;
		}
		
		if (yavasla){
			// With brakeTorque at 120, the coasting brake puts 30 on each front wheel and 15 on
			// each rear.
			FlWheel.brakeTorque 		   = brakeTorque/4;
			FRWheel.brakeTorque 		   = brakeTorque/4;
			BLWheel.brakeTorque 		   = brakeTorque/8;
			BRWheel.brakeTorque 		   = brakeTorque/8;
		}else{
			FlWheel.motorTorque			   = 0;
			FRWheel.motorTorque			   = 0;
			BLWheel.motorTorque			   = 0;
			BRWheel.motorTorque			   = 0;
		}
		
		//KM olarak hiza kavusabilmek icin
		currentSpeed = 2*Mathf.PI*FlWheel.radius*(FlWheel.rpm*60/1000);
		// Reversing yields negative rpm, so taking the absolute value keeps the speed bands
		// sign-free.
		currentSpeed = Mathf.Abs(currentSpeed);
		
		//Tekerlek Donusu Ve Hareket
		Tekerdondur();
		// Runs after the spin step and reads the steerAngle left by the previous Update, since
		// steering is assigned further down.
		OnTekerDondur();
		
		print (currentSpeed.ToString());
		
		if(currentSpeed < maxSpeed){
			Lparticle.transform.active = false;
			FlWheel.motorTorque			   = Input.GetAxis ("Vertical") * motorTorque;
			FRWheel.motorTorque			   = Input.GetAxis ("Vertical") * motorTorque;
			BLWheel.motorTorque 		   = Input.GetAxis ("Vertical") * motorTorque;
			BRWheel.motorTorque 		   = Input.GetAxis ("Vertical") * motorTorque;
			
		}else{
			Lparticle.transform.active = true;	
			FlWheel.motorTorque			   = 0;
			FRWheel.motorTorque			   = 0;
			BLWheel.motorTorque 		   = 0;
			BRWheel.motorTorque 		   = 0;
		}
		
		//Hizlanma oraninda goz onune alarak direksiyon olsun
		if(currentSpeed >= 0 && currentSpeed < 100){
			FlWheel.steerAngle			   = Input.GetAxis ("Horizontal") * 20;
			FRWheel.steerAngle			   = Input.GetAxis ("Horizontal") * 20;
		}else if(currentSpeed >= 100 && currentSpeed < 150){
			FlWheel.steerAngle			   = Input.GetAxis ("Horizontal") * 15;
			FRWheel.steerAngle			   = Input.GetAxis ("Horizontal") * 15;
		}else if(currentSpeed >= 150 && currentSpeed < maxSpeed){
			FlWheel.steerAngle			   = Input.GetAxis ("Horizontal") * 10;
			FRWheel.steerAngle			   = Input.GetAxis ("Horizontal") * 10;
		}else{
			FlWheel.steerAngle			   = Input.GetAxis ("Horizontal") * 5;
			FRWheel.steerAngle			   = Input.GetAxis ("Horizontal") * 5;
		}
		
		//Drift Ve El Freni
		if (currentSpeed > 0 && Input.GetButton("Jump")){//Fiziksel yol icin
			FlWheel.brakeTorque 		   = brakeTorque;
			FRWheel.brakeTorque 		   = brakeTorque;
			BLWheel.brakeTorque 		   = brakeTorque/4;
			BRWheel.brakeTorque 		   = brakeTorque/4;
			
			WheelFrictionCurve BRW = BRWheel.sidewaysFriction;
			// Near-zero rear sideways grip lets the back slide; WheelFrictionCurve is a struct, so
			// the copy must be assigned back.
			BRW.stiffness = 0.0001f;
			
			BRWheel.sidewaysFriction = BRW;
			BLWheel.sidewaysFriction = BRW;
			
		}else if (!Input.GetButton("Jump")){
			// Brakes release only when neither the handbrake nor the coasting brake applies; rear
			// grip is restored whenever the handbrake is let go.
			if (!yavasla){
				FlWheel.brakeTorque 		   = 0;
				FRWheel.brakeTorque 		   = 0;
				BLWheel.brakeTorque 		   = 0;
				BRWheel.brakeTorque 		   = 0;
			}
			
			WheelFrictionCurve BRW = BRWheel.sidewaysFriction;
			BRW.stiffness = 0.05f;
			
			BRWheel.sidewaysFriction = BRW;
			BLWheel.sidewaysFriction = BRW;
		}
	}
	
	void Tekerdondur (){
		// Dividing rpm by 60 gives revolutions per second, times 360 gives degrees, and times
		// deltaTime gives this frame's spin; 120 rpm at 0.02 s turns 14.4 degrees.
		fr.Rotate(new Vector3( FRWheel.rpm / 60 * 360 * Time.deltaTime  , 0f, 0f));
		fl.Rotate(new Vector3( FlWheel.rpm / 60 * 360 * Time.deltaTime  , 0f, 0f));
		br.Rotate(new Vector3( BRWheel.rpm / 60 * 360 * Time.deltaTime  , 0f, 0f));
		bl.Rotate(new Vector3( BLWheel.rpm / 60 * 360 * Time.deltaTime  , 0f, 0f));
	}
	
	void OnTekerDondur (){
		Vector3 currentRotFL 		   = fl.localEulerAngles;
		fl.localEulerAngles 		   = new Vector3(currentRotFL.x, FlWheel.steerAngle - fl.localEulerAngles.z, 0f);
		
		Vector3 currentRotFR 		   = fr.localEulerAngles;
		fr.localEulerAngles 		   = new Vector3(currentRotFR.x, FRWheel.steerAngle - fr.localEulerAngles.z, 0f);
	}
}
