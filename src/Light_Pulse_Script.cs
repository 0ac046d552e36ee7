/*
 * Sets the light's intensity each frame to 5·sin(5t), a wave about 1.26 seconds long.
 */
using UnityEngine;

[System.Serializable]
public class Light_Pulse_Script : MonoBehaviour 
{
	public virtual void Update ()
	{
		light.intensity = (Mathf.Sin(Time.time*5))*5;
	}
	
}
