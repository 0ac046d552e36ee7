using UnityEngine;


[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollow : MonoBehaviour
{
#region Variables	

	private Transform mTransform;

#region target	
	public Transform target;
	// The target object
#endregion target
	
#region adjustments	
	public float distance  = 10.0f;
	// the distance in m

	public float height = 5;
	// the height we want the camera to be above the target
						
	public float heightDamping = 2.0f;
	// how much dampening should we do for height
	// best leave it at 0 for use with a third-person controller, so the character doesn't fly off when he's in the air

	public float rotationDamping = 3.0f;
	// how much dampening should we do for rotation

	
	public float wantedRotationAngle;
	public float wantedHeight;

	public float currentRotationAngle;
	public float currentHeight;
	public Quaternion currentRotation;
#endregion adjustments

#region Shaking
	
	//Initial position and rotation of the camera
	private Vector3 originPosition;
	private Quaternion originRotation;
	
	//How long it should shake for
	public float shake_decay;
	
	//How severe the shake is
	//The higher it is, the more shake there is
	public float shake_intensity;
	
	public Animator anima;
	
	#endregion
#endregion Variables	

#region Functions
	public virtual void Awake() { mTransform = transform; }
	
	public virtual void Start () 
		{
			// The target is always replaced by the object tagged "Player", overriding any assigned
			// target.
			target = GameObject.FindGameObjectWithTag("Player").transform;

	   }
	
	public virtual void Update() {
		//Only shake when there's shake intensity
		if (shake_intensity > 0){
			// The shake is applied around the position captured in Shake, not the current follow
			// position.
			mTransform.position = originPosition + Random.insideUnitSphere * shake_intensity; 
			mTransform.rotation = new Quaternion(
				originRotation.x + Random.Range (-shake_intensity, shake_intensity)*.2f, 
				originRotation.y + Random.Range (-shake_intensity, shake_intensity)*.2f, 
				originRotation.z + Random.Range (-shake_intensity, shake_intensity)*.2f, 
				originRotation.w + Random.Range (-shake_intensity, shake_intensity)*.2f);
			// The decay is a fixed amount per frame, so duration depends on frame rate: intensity
			// 0.1 lasts 50 frames.
			shake_intensity -= shake_decay;
		}
	}
	
	public virtual void Shake (float intensity) {
		originPosition = mTransform.position;
		originRotation = mTransform.rotation;
		shake_intensity = intensity;
		// Every call resets the decay to 0.002, whatever its previous value.
		shake_decay = 0.002f;
	}
	
	public virtual void LateUpdate () //the camera's position is updated after everything else has been updated, co ensures that all movement and animation calculation is already complete, and eliminates any jitter problems.
		// Update is called once per frame
	{

		// Without a target the camera keeps its last position.
		if (!target)
		{
			return;
		}
		
		// 1) calculate the camera's rotation.
		
			wantedRotationAngle = target.eulerAngles.y;
		
		// 2) calculate the camera height

		wantedHeight = target.position.y + height;
		
		// Smoothing starts from where the transform actually is, not from last frame's values.
		// LerpAngle wraps across 360°, so going from 350 to 10 turns 20°, not 340°.
		currentRotationAngle = mTransform.eulerAngles.y;
		currentHeight = mTransform.position.y;
		
		// 3) smoothly adjust the rotation and height to their new values

		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);


		// The lerp factor is damping times deltaTime: at 60 fps with damping 2, it closes about
		// 3.3% of the gap per frame. The position is then built from the target, pulled back
		// distance units along yaw only, with y replaced by this height.
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// 4) change the position of the camera

		currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// set position of the camera on the x-z axis, at the target
		mTransform.position = target.position;
		 // back up in the y according to the current rotation and backwards angle that the camera is traveling	
		mTransform.position -= currentRotation * Vector3.forward * distance;	//subtracted - backwards		
	
		// change the height of the camera to its new height
		mTransform.position = new Vector3(mTransform.position.x, currentHeight, mTransform.position.z);	//preserves x and z, overrides y		
		
		// look at the target 
		mTransform.LookAt (target);
		
	}
#endregion Functions

}
