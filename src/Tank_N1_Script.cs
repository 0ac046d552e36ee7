/*
 * Runs a single-tube tank. While it is alive, it turns with the player and fires one missile every
 * 5 seconds if the player is within 250 units. Player weapons either count toward its destruction
 * or destroy it outright, and so does contact with a chopper01 clone. Dismantle sets the destroyed
 * flag, which stops Update entirely, then shows the explosion, animation and smoke.
 */
using UnityEngine;



[System.Serializable]
public class Tank_N1_Script : MonoBehaviour 
{
	
	Transform mTransform;

	Animator animator;
	public int IdleStateHash = Animator.StringToHash("VehicleTankIdleAnim");
	public int DestroyStateHash = Animator.StringToHash("Base Layer.VehicleTankAnim");
	
	public GameObject MissilePrefab;
	public GameObject Turret;
	public Transform MissileTube;
	
	/// <summary>
	/// Because this starts above the 5 s delay, the first shot comes on the first Update if the
	/// player is in range.
	/// </summary>
	float weapon_Fire_Timer = 10.01f;
	float weapon_Fire_Delay = 5f;
	int Range=250;
	
	Transform PlayerHelicopter;
	public Helicopter_Weapon_Script HelicopterWeaponScript;
	
	
	public GameObject explosion_Prefab;
	public int CollisionsCount=0;
	
	public bool destroyed=false;
	
	public Quaternion targetRotation;
	
	public GameObject smoke;
	
	public virtual void Awake()
	{
		mTransform=transform;
	}
	public virtual void Start () 
	{
		animator = (Animator) gameObject.GetComponentInChildren(typeof(Animator));
		PlayerHelicopter = GameObject.FindGameObjectWithTag("Player").transform;
		HelicopterWeaponScript = (Helicopter_Weapon_Script)PlayerHelicopter.GetComponent("Helicopter_Weapon_Script");
		
	}
	public virtual void Update () 
	{
		if(!destroyed)
		{
			Vector3 PlayerDistance=mTransform.position-PlayerHelicopter.position;
			weapon_Fire_Timer += Time.deltaTime;
			
			if(weapon_Fire_Timer >= weapon_Fire_Delay && !(gameObject.tag.Equals("Finish")))
			{
				weapon_Fire_Timer = 0;
				if(PlayerDistance.sqrMagnitude<Range*Range)
					FireMissile();
			}
			targetRotation=Quaternion.LookRotation(mTransform.position-PlayerHelicopter.position);
			float targetAngleY=targetRotation.eulerAngles.y;
			Quaternion newrotation = mTransform.rotation;
			Vector3 targetAngle = newrotation.eulerAngles;
			targetAngle.y = targetAngleY;
			newrotation.eulerAngles = targetAngle;
			mTransform.rotation=newrotation;
		}
	}
	public virtual void FireMissile()
	{
		print("FireMissie");
		// Update fires before it turns the body, so the shot uses last frame's yaw. That yaw faces
		// away from the player, and the 180-degree turn sends the missile toward it.
		Quaternion rot =mTransform.rotation * Quaternion.Euler(0,180,0) ;
		Instantiate(MissilePrefab, MissileTube.position, rot);
		
	}
	public virtual void OnCollisionEnter(Collision collision)
	{
		if(!gameObject.tag.Equals("Finish"))
		{
			string collidedObjectName=collision.gameObject.name;

			if(collidedObjectName.Equals("HomingMissilePrefab(Clone)"))
			{
				Dismantle();
			}
			else if(collidedObjectName.Equals("RocketProjectile(Clone)"))
			{
				CollisionsCount++;
				if(CollisionsCount >= 6)
				{					
					Dismantle();
				}
				
			}
			else if(collidedObjectName.Equals("Bullet(Clone)"))
			{
				CollisionsCount++;
				// Bullets need 14 hits, counted on the same counter as rockets.
				if(CollisionsCount >= 14)
				{
					Dismantle();
				}
				
			}
			else if(collidedObjectName.Equals("Bomb(Clone)"))
			{
				Dismantle();
			}
			else if(collidedObjectName.Equals("chopper01(Clone)"))
			{
				Dismantle();
			}
		}
	}
	
	
	
	
	public virtual void Dismantle()
	{
		Instantiate(explosion_Prefab, transform.position, transform.rotation);
		destroyed=true;
		AppLevelData.doller+=5;
		animator.SetBool("Destroy", true);
		gameObject.tag = "Finish";
		HelicopterWeaponScript.UpdateTargetObjects();
		GameObject GO = (GameObject)Instantiate(smoke);
		GO.transform.parent = transform.GetChild (0).GetChild (0);
		GO.transform.localPosition = new Vector3 (0, 200, 0);
		GO.transform.localRotation = Quaternion.Euler (new Vector3 (270, 0, 0));
		// The wreck with its smoke stays for 20 seconds before removal.
		Invoke("DestroyObject", 20);
	}
	
	//DESTOYING OBJECT
	public virtual void DestroyObject()
	{
		Object.Destroy(gameObject);
	}
	
}
