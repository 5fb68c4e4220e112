/*
 * Rotates this object from mouse movement on both axes or on one. Each frame it adds
 * sensitivity-scaled axis input to running angles, clamps them and applies them on top of the
 * rotation captured at Start.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Mouse Look")]
public class SmoothMouseLook : MonoBehaviour
{
	
	public enum RotationAxes {  MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	float rotationX = 0F; 
	float rotationY = 0F;
	
	Quaternion originalRotation;
	
	void Update ()
	{
		if (axes == RotationAxes.MouseXAndY) {
			rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
			rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
			rotationX = ClampAngle(rotationX, minimumX, maximumX);
			rotationY = ClampAngle(rotationY, minimumY, maximumY);
			
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			// Pitch about -right with +rotationY matches the Y-only branch's pitch about +right
			// with -rotationY.
			Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
			
			// Yaw is applied before pitch on top of the start pose, so pitch turns about the
			// already-yawed local axis.
			transform.localRotation =originalRotation * xQuaternion * yQuaternion;
		}
		else if(axes == RotationAxes.MouseX)
		{
			rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
			rotationX = ClampAngle (rotationX, minimumX, maximumX);
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			transform.localRotation = originalRotation * xQuaternion;
		}
		else
		{
			rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
			rotationY = ClampAngle(rotationY, minimumY, maximumY);
			
			Quaternion yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.right);
			transform.localRotation =originalRotation * yQuaternion;
		}
	}
	
	void Start ()
	{
		
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		// Captured once, so each frame builds the rotation from the start pose rather than
		// stacking on the last frame's result.
		originalRotation = transform.localRotation;
	}
	
	public static float ClampAngle (float angle, float min, float max)
	{
		// Wraps once by 360 for values past ±360, then clamps. For example, 370 with limits -360
		// and 360 becomes 10, and 75 with limits -60 and 60 becomes 60.
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
}
