using UnityEngine;

[System.Serializable]
public class Helicopter_Weapon_Script : MonoBehaviour 
{
	public GameObject BulletPrefab;
	public GameObject RocketPrefab;
	public GameObject HomingMissilePrefab;
	public GameObject BombPrefab;
	
	public Transform RightLauncher;
	public Transform LeftLauncher;
	
	/// <summary>
	/// The objects tagged "Enemy". A dismantled tank is tagged "Finish", and UpdateTargetObjects
	/// drops it, so the mission is complete when none is left.
	/// </summary>
	public GameObject[] TargetObjects;
	public int No_of_Targets;
	
	public int HealthValue = 100;
	public int DropBombsCount = 5;
	public int GuidedMissileCount = 5;
	
	//Variables for Weapon
	public float gun_Fire_Delay = 0.1f;     //Delay between each bullet
	public float rocket_Fire_Delay = 0.5f;  //Delay between each rocket
	float gun_Fire_Timer;
	float rocket_Fire_Timer;
	
	Transform mTransform;
	
	public virtual void Awake()
	{
		mTransform=transform;
	}
	
	public virtual void Start () 
	{
		TargetObjects = GameObject.FindGameObjectsWithTag("Enemy");
		No_of_Targets = TargetObjects.Length;
	}
	
	public virtual void Update () 
	{
		//Update the Weapon Timers with Time Elapsed since Last Frame
		gun_Fire_Timer += Time.deltaTime;
		rocket_Fire_Timer += Time.deltaTime;
	}
	
	public virtual void UpdateTargetObjects()
	{
		TargetObjects = GameObject.FindGameObjectsWithTag("Enemy");
	}
	
	//Called every frame while the gun button is held
	public virtual void FireGun()
	{
		if(gun_Fire_Timer >= gun_Fire_Delay)
		{
			Instantiate(BulletPrefab, mTransform.position, mTransform.rotation);
			gun_Fire_Timer = 0;
		}
	}
	
	//Called every frame while the rockets button is held
	public virtual void FireRockets()
	{
		if(rocket_Fire_Timer >= rocket_Fire_Delay)
		{
			// Rockets leave from the right launcher, then the left, in turn.
			if(AppLevelData.RocketPosRight == 1)
			{
				Instantiate(RocketPrefab, RightLauncher.position, mTransform.rotation);
				AppLevelData.RocketPosRight = 0;
			}
			else
			{
				Instantiate(RocketPrefab, LeftLauncher.position, mTransform.rotation);
				AppLevelData.RocketPosRight = 1;
			}
			rocket_Fire_Timer = 0;
		}
	}
	
	//Drops one bomb while any are left
	public virtual void AlliedAttack()
	{
		if(DropBombsCount > 0)
		{
			Instantiate(BombPrefab, mTransform.position, mTransform.rotation);
			DropBombsCount--;
		}
	}
	
	//Fires one homing missile at the nearest target while any are left
	public virtual void FireMissile()
	{
		if(GuidedMissileCount > 0)
		{
			Quaternion rot = mTransform.rotation;
			float nearest = float.MaxValue;
			foreach(GameObject target in TargetObjects)
			{
				Vector3 TargetDistance = target.transform.position - mTransform.position;
				if(TargetDistance.sqrMagnitude < nearest)
				{
					nearest = TargetDistance.sqrMagnitude;
					rot = Quaternion.LookRotation(TargetDistance);
				}
			}
			Instantiate(HomingMissilePrefab, mTransform.position, rot);
			GuidedMissileCount--;
		}
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Only the enemies' projectiles hurt: the tanks' missiles and the soldiers' rockets and bullets.
		string collidedObjectName=collision.gameObject.name;
		if(collidedObjectName.Equals("EnemyMissile(Clone)") || collidedObjectName.Equals("EnemyRocket(Clone)") || collidedObjectName.Equals("EnemyBullet(Clone)"))
		{
			HealthValue -= 10;
		}
	}
	
}
