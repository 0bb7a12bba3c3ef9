/*
 * Drives a four-wheeled vehicle from player input every frame. It estimates speed from the
 * front-left collider, then sets drive torque, brake torque and rear grip from the Vertical and
 * Jump inputs, and steers the front colliders. Finally it turns the four visual wheel transforms
 * to follow the colliders.
 */
using UnityEngine;
public class carDriving : MonoBehaviour {
	public WheelCollider flWheel;
	public WheelCollider frWheel;
	public WheelCollider blWheel;
	public WheelCollider brWheel;
	public Transform onSagTeker;
	public Transform onSolTeker;
	public Transform arkaSagTeker;
	public Transform arkaSolTeker;
	
	private float currentSpeed;
	private bool yavasla;
	private float maxSpeed = 150 ;
	
	void Start () {
		rigidbody.centerOfMass = new Vector3(0,-0.1f,-0.1f);
}
	void Update ()
	{
		// Speed is derived only from the front-left wheel's radius and rpm; for example, a radius
		// of 0.5 at 60 rpm gives 2π·0.5·10·0.2778 ≈ 8.73.
		currentSpeed = 2* Mathf.PI * flWheel.radius * (flWheel.rpm / 6) * 0.2778f;

		OnTekerDondur();
		TekerDondur();
		
		
		// All four wheels get 750 times the Vertical axis while below maxSpeed, and no drive
		// torque at or above it.
		if (currentSpeed < maxSpeed) {
			flWheel.motorTorque = Input.GetAxis ("Vertical") *750;
			frWheel.motorTorque = Input.GetAxis ("Vertical") *750;
			blWheel.motorTorque = Input.GetAxis ("Vertical") *750;
			brWheel.motorTorque = Input.GetAxis ("Vertical") *750;
		} else {
			flWheel.motorTorque = 0 ;
			frWheel.motorTorque = 0 ;
			blWheel.motorTorque = 0;
			brWheel.motorTorque = 0;
		}
		
		if (currentSpeed > 0 && !Input.GetButton ("Vertical")) {
			yavasla = true;
		} else {
			yavasla = false;
		}
		
		if (yavasla) {
			flWheel.brakeTorque = 0 ;
			frWheel.brakeTorque = 0 ;
			blWheel.brakeTorque = 0 ;
			brWheel.brakeTorque = 0 ;
		} else {
			flWheel.brakeTorque = 0 ;
			frWheel.brakeTorque = 0 ;
			blWheel.brakeTorque = 0 ;
			brWheel.brakeTorque = 0 ;
		}
		
		// This block runs last, so it decides each frame's final brake torque. Coasting with Jump
		// held brakes all four wheels and cuts rear sideways grip so the rear slides.
		if (yavasla && Input.GetButton ("Jump") && currentSpeed>0) {
			flWheel.brakeTorque = 200 ;
			frWheel.brakeTorque = 200 ;
			blWheel.brakeTorque = 200 ;
			brWheel.brakeTorque = 200 ;
			
			// WheelFrictionCurve is a struct, so the edited copy only takes effect once it is
			// assigned back to the colliders.
			WheelFrictionCurve el=brWheel.sidewaysFriction;
			el.stiffness=0.0001f;
			
			brWheel.sidewaysFriction=el;
			blWheel.sidewaysFriction=el;
		} else {
			flWheel.brakeTorque = 0 ;
			frWheel.brakeTorque = 0 ;
			blWheel.brakeTorque = 0 ;
			brWheel.brakeTorque = 0 ;
			WheelFrictionCurve el=brWheel.sidewaysFriction;
			el.stiffness=0.05f;
			
			brWheel.sidewaysFriction=el;
			blWheel.sidewaysFriction=el;
		}
		
		// Only the front colliders steer, by up to ±25 degrees.
		flWheel.steerAngle = Input.GetAxis ("Horizontal") *25;
		frWheel.steerAngle = Input.GetAxis ("Horizontal") *25;
	}
	/// <summary>
	/// Spins every visual wheel by rpm/60·360·deltaTime degrees about x, for example 120 rpm at
	/// 0.02 s gives 14.4 degrees.
	/// </summary>
	void TekerDondur()
	{
		arkaSagTeker.Rotate(new Vector3(frWheel.rpm/60 * 360 * Time.deltaTime, 0f, 0f));
		arkaSolTeker.Rotate(new Vector3(frWheel.rpm/60 * 360 * Time.deltaTime, 0f, 0f));
		onSagTeker.Rotate(new Vector3(frWheel.rpm/60 * 360 * Time.deltaTime, 0f, 0f));
		onSolTeker.Rotate(new Vector3(frWheel.rpm/60 * 360 * Time.deltaTime, 0f, 0f));
		
		
	}
	
	/// <summary>
	/// Runs before this frame's steerAngle is set, so the front visuals follow the previous frame's
	/// steering.
	/// </summary>
	void OnTekerDondur()
	{
		Vector3 solAcilar= new Vector3(onSolTeker.localEulerAngles.x,	0f,	onSolTeker.localEulerAngles.z);
		solAcilar.y = flWheel.steerAngle - (onSolTeker.localEulerAngles.z);
		onSolTeker.localEulerAngles = solAcilar;
		
		Vector3 sagAcilar = new Vector3(onSagTeker.localEulerAngles.x,	0f,	onSagTeker.localEulerAngles.z);
		sagAcilar.y = frWheel.steerAngle - (onSagTeker.localEulerAngles.z);
		onSagTeker.localEulerAngles = sagAcilar;
	}
}
