/*
 * Keeps a visual wheel on the ground beneath its wheel collider by raycasting down every frame.
 */
using UnityEngine;

public enum JWheelDrive
{
	Front,
	Back,
	All
}

public class suspansiyon : MonoBehaviour {
	public WheelCollider WheelCol;
	private Vector3 newPos;
	void Update () 
	{
		RaycastHit hit;


		// The ray reaches suspension travel plus radius. A miss drops the wheel to full extension,
		// and a trigger hit leaves it in place.
		if (Physics.Raycast(WheelCol.transform.position, -WheelCol.transform.up, out hit, WheelCol.suspensionDistance + WheelCol.radius))
		{
			if( hit.collider.isTrigger )
			{
				newPos = transform.position;
			}
			else
			{
				newPos = hit.point + WheelCol.transform.up * WheelCol.radius;
			}
		}
		else
		{
			newPos = WheelCol.transform.position - (WheelCol.transform.up * WheelCol.suspensionDistance);
		}
		
		transform.position = newPos;


	}
}
