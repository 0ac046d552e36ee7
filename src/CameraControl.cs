/*
 * Orbits the camera around a target while a finger drags on the screen. Start places the camera
 * once, behind and above the target. Update turns touch movement into yaw and pitch angles and
 * sets a flag while a drag is in progress. LateUpdate applies those angles only while the flag is
 * set, so the camera keeps its last pose after the finger lifts.
 */
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour 
{
	public Transform target;
	public float distance;
	public float height;
		
	public Transform myTransform;
	public float xSpeed = 150.0f;
	public float ySpeed = 120.0f;
	int yMinLimit = 10;
	int yMaxLimit = 80;

	float x = 0.0f;
	float y = 0.0f;
	
	bool CamButtonDown = false;

	public Quaternion rotation;

	public Vector3 position;
		
	public int currentRotationAngle;
	public int currentHeight;
	public Quaternion currentRotation;
	public int wantedHeight;
	public int wantedRotationAngle;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public bool steering = false;
	
	public virtual void Awake()
	{
		myTransform = transform;
	}
	
	public virtual void Start()
	{	
		CamButtonDown = false;
		steering=false;
		
		if (target==null)
			return;

		

		CameraSetup();
	}
	
	public virtual void Update()
	{
		
		foreach (Touch touch in Input.touches)
		
		{
			if(touch.phase==TouchPhase.Moved)
			{CamButtonDown = true;
			// The drag turns the orbit: yaw by its x, pitch by its y.
			x += touch.deltaPosition.x * xSpeed * 0.02f;
			y += touch.deltaPosition.y * ySpeed * 0.02f;
			}
			if(touch.phase==TouchPhase.Ended)
			{CamButtonDown = false;
			}
		}
		
	}
	
	public virtual void LateUpdate()
	{

		if (target && CamButtonDown) 
		{
			y = ClampAngle(y, yMinLimit, yMaxLimit);

			rotation = Quaternion.Euler(y, x, 0);

			// Rotating (0, 0, -distance) places the camera distance units behind the target along
			// the current view direction.
			position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
			
			myTransform.rotation = rotation;

			myTransform.position = position;	
		}
	}

	public virtual void CameraSetup()
	{
		myTransform.position= new Vector3(target.position.x, target.position.y + height, target.position.z -distance);
		myTransform.LookAt(target);
	}

	/// <summary>
	/// Wraps the angle by at most one turn, then clamps it. With limits 10 and 80, a pitch of 95
	/// becomes 80 and -5 becomes 10.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
}
