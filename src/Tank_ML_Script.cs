/*
 * Runs a missile vehicle that turns with the player every frame. Every 10 seconds of game time, if
 * the player is within 250 units, it fires one missile and schedules a second 0.3 s later. The
 * launcher flag alternates, so the two shots leave from opposite sides. Hits are counted like the
 * other vehicles. Once the vehicle is tagged Finish, it stops launching and counting hits, and a
 * smoke effect is attached until removal 20 seconds later.
 */
using UnityEngine;

[System.Serializable]
public class Tank_ML_Script : MonoBehaviour 
{

	Transform mTransform;
	Animator animator;
	public GameObject MissilePrefab;
	
	public Transform RightLauncher;
	public Transform LeftLauncher;
	int Range=250;
	float weapon_Fire_Timer = 0;
	float weapon_Fire_Delay = 10f;
	
	Transform PlayerHelicopter;
	Helicopter_Weapon_Script HelicopterWeaponScript;
	
	bool FireFromRightLauncher = false;

	public GameObject explosion_Prefab;
	public int CollisionsCount=0;
	
	public Quaternion targetRotation;

	public GameObject smoke;

	public virtual void Awake()
	{
		mTransform=transform;
	}
	public virtual void Start () 
	{
		FireFromRightLauncher = true;
		animator = (Animator) gameObject.GetComponentInChildren(typeof(Animator));
		PlayerHelicopter = GameObject.FindGameObjectWithTag("Player").transform;
		HelicopterWeaponScript = (Helicopter_Weapon_Script)PlayerHelicopter.GetComponent("Helicopter_Weapon_Script");
		
	}
	public virtual void Update () 
	{
		Vector3 PlayerDistance=mTransform.position-PlayerHelicopter.position;
		weapon_Fire_Timer += Time.deltaTime;
		
		if(weapon_Fire_Timer >= weapon_Fire_Delay)
		{
			weapon_Fire_Timer = 0;
			// Compares squared lengths, so the limit is 250 squared, which is 62500.
			if(PlayerDistance.sqrMagnitude<Range*Range)
			{
				FireMissile();
				Invoke("FireMissile", 0.3f);
			}
		}
		
		// Only the yaw of this away-from-player rotation is copied to the body, keeping its pitch
		// and roll. FireMissile turns this rotation by 180 degrees to aim at the player.
		targetRotation=Quaternion.LookRotation(mTransform.position-PlayerHelicopter.position);
		float targetAngleY=targetRotation.eulerAngles.y;
		Quaternion newrotation = mTransform.rotation;
		Vector3 targetAngle = newrotation.eulerAngles;
		targetAngle.y = targetAngleY;
		newrotation.eulerAngles = targetAngle;
		mTransform.rotation=newrotation;
		
	}

	public virtual void FireMissile()
	{
		//Fire from Right Launcher
		Quaternion rot = targetRotation * Quaternion.Euler(0,180,0) ;
		if(!gameObject.tag.Equals("Finish"))
		{
		if(FireFromRightLauncher == true)
		{
			Instantiate(MissilePrefab, RightLauncher.position, rot); 
			FireFromRightLauncher = false;
		}
		//Fire from Left Launcher
		else
		{
			Instantiate(MissilePrefab, LeftLauncher.position, rot); 
			
			FireFromRightLauncher =true;
		}
		}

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
				// Bullets need 20 hits here and rockets 6, on one shared counter.
				if(CollisionsCount >= 20)
				{
					Instantiate(explosion_Prefab, collision.collider.transform.position, mTransform.rotation);
					Dismantle();
				}
				
			}
			else if(collidedObjectName.Equals("Bomb(Clone)"))
			{
				Dismantle();
			}
		}
	}
	
	public virtual void Dismantle(){
		AppLevelData.doller+=5;
		
		animator.SetBool("Destroy", true);

		gameObject.tag = "Finish";
		HelicopterWeaponScript.UpdateTargetObjects();

		GameObject GO = (GameObject)Instantiate(smoke);
		// The smoke is parented to the first child's first child, placed 200 local units up and
		// pitched 270 degrees.
		GO.transform.parent = transform.GetChild (0).GetChild (0);
		GO.transform.localPosition = new Vector3 (0, 200, 0);
		GO.transform.localRotation = Quaternion.Euler (new Vector3 (270, 0, 0));
		Invoke ("DestroyObject", 20);
	}
	
	//DESTOYING OBJECT
	public virtual void DestroyObject()
	{
		Object.Destroy(gameObject);
	}
	
}
