using UnityEngine;

[System.Serializable]
public class SoldierWeapon : MonoBehaviour 
{

	public GameObject RocketPrefab;
	public GameObject BulletPrefab;
	public GameObject RocketLauncher;
	Transform PlayerTransform;
	int Range = 180;
	
	//Variables for Weapon
	public float weapon_Fire_Delay = 10f;  //Delay between each shoot
	float weapon_Fire_Timer;        //Timer for Counting
	
	SoldiersScript soldierScript;
	Transform mTransform;
	
	public virtual void Awake()
	{
		mTransform=transform;
	}
	string SoldierType;
	public virtual void Start () 
	{
		soldierScript=(SoldiersScript)gameObject.GetComponent("SoldiersScript");
		SoldierType=gameObject.name;		
		PlayerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		
	}
	

	public virtual void Update () 
	{
		Vector3 PlayerDistance=mTransform.position-PlayerTransform.position;
		if(soldierScript.enemyState==EnemyStates.FIRE)
		{
			if(weapon_Fire_Timer >= weapon_Fire_Delay)
			{
				// Squared distances avoid a square root; Range 180 compares against 32400.
				if(PlayerDistance.sqrMagnitude<=Range*Range)
				{
					// The exact GameObject name picks the weapon: only "Marine_Troop_RocketGun"
					// fires rockets, every other name fires bullets.
					if(SoldierType.Equals("Marine_Troop_RocketGun"))
					{
						FireMissile();
					}
					else
					{
						FireBullet();
					}
					
				}
				
				// The timer resets even when the player is out of range, so the next attempt waits
				// a full delay. Random.Range with int arguments returns 5 to 10 inclusive; it is
				// rolled once per attempt, so the first delay is the Inspector value.
				weapon_Fire_Timer = 0;
				weapon_Fire_Delay=Random.Range(5,11);
			}
		}
		//Update the Weapon Timer with Time Elapsed since Last Frame
		weapon_Fire_Timer += Time.deltaTime;

	}

	//Function to Fire Missile
	public virtual void FireMissile()
	{
		//Create a new Missile from the Prefab and set its position and Rotation same as Missile Launcher GameObject
		Instantiate(RocketPrefab, RocketLauncher.transform.position, mTransform.rotation);
	}

	public virtual void FireBullet()
	{
		// Bullets aim straight at the player; rockets use the soldier's own facing.
		Quaternion targetRotation = Quaternion.LookRotation(PlayerTransform.position - mTransform.position, Vector3.up);
		Instantiate(BulletPrefab, RocketLauncher.transform.position, targetRotation);
		
	}
}
