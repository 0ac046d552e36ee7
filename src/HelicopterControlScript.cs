/*
 * Moves and tilts the helicopter from two on-screen sliders and the Vertical input axis, and
 * pushes it up when it is near the ground; OnGUI writes the slider values that FixedUpdate
 * applies.
 */
using UnityEngine;

[System.Serializable]
public class HelicopterControlScript : MonoBehaviour
{
	public GameObject main_Rotor_GameObject;
	public GameObject tail_Rotor_GameObject;
	[System.NonSerialized]
	public static float max_Rotor_Velocity = 7200;
	public float max_Rotor_Force = 22241.10774f;
	private float rotor_Velocity;
	private float rotor_Rotation;
	public float max_tail_Rotor_Force = 15000;
	public float max_Tail_Rotor_Velocity = 2200;
	private float tail_Rotor_Velocity;
	private float tail_Rotor_Rotation;
	public float forward_Rotor_Torque_Multiplier = 0.5f;
	public float sideways_Rotor_Torque_Multiplier = 0.5f;
	[System.NonSerialized]
	public static bool main_Rotor_Active = true;
	[System.NonSerialized]
	public static bool tail_Rotor_Active = true;

	/// <summary>
	/// Screen size captured in Start and used to lay out the sliders.
	/// </summary>
	public int w;
	public int h;
	public float HSliderValue = 0;
	public float VSliderValue = 0;
	public Quaternion to;

	// Use this for initialization
	public virtual void Start ()
	{
		w = Screen.width;
		h =Screen.height;
	}

	public virtual void FixedUpdate ()
	{
      RaycastHit hit;
  
		 // Casts straight down from one unit below the helicopter; a miss leaves hit at its
		 // default distance of 0, which also passes the check below.
		 Physics.Raycast(transform.position - Vector3.up, -Vector3.up, out hit);
		
		if(hit.distance <= 30)
		{
			// Lerping toward a point five units higher with factor deltaTime lifts it by
			// 5·deltaTime per step.
			transform.position = Vector3.Lerp(transform.position, transform.position + Vector3.up*5, Time.deltaTime);
		} 

		if(Input.GetAxis("Vertical") != 0)
        {
        	print("vertical");
			transform.position = Vector3.Slerp(transform.position, transform.position + Vector3.forward*Input.GetAxis("Vertical")*15, Time.deltaTime);
        }
		
		// A slider value of -1 moves it forward by 10·deltaTime per step, and zero leaves the
		// position unchanged.
		transform.position = Vector3.Lerp(transform.position, transform.position + Vector3.forward*VSliderValue*-10, Time.deltaTime);

		 // The x, y and z read from transform.rotation are quaternion components, not angles, so
		 // the target comes mostly from the sliders; HSliderValue 1 adds about -350 degrees yaw
		 // and -15 degrees roll.
		 to = (Quaternion.Euler((transform.rotation.x + VSliderValue*-15), 
		 	transform.rotation.y + HSliderValue*-350, (transform.rotation.z + HSliderValue*-15)));

		transform.rotation = Quaternion.Lerp(transform.rotation, to, Time.deltaTime*0.5f);
	}

	public virtual void Update ()
	{
	}

	public virtual void OnGUI()
	 {
		// Both sliders range from -1 to 1 and keep their value after release.
		HSliderValue = GUI.HorizontalSlider(new Rect(w*0.1f, h*0.9f, w*0.8f, h*0.1f), HSliderValue, -1, 1);
	    VSliderValue = GUI.VerticalSlider(new Rect(w*0.9f, h*0.1f, w*0.1f, h*0.8f), VSliderValue, -1, 1);
	   
	 } 
}
