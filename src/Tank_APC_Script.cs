/*
 * Tracks hits on an armoured vehicle. A homing missile or bomb destroys it at once. Rockets and
 * bullets share one counter, which ends the vehicle at 6 or 14. Dismantle pays 5, plays the
 * destroy animation, retags the object Finish and removes it 5 seconds later.
 */
using UnityEngine;

[System.Serializable]
public class Tank_APC_Script : MonoBehaviour 
{
	Animator animator;
	Helicopter_Weapon_Script HelicopterWeaponScript;
	bool FireFromRightLauncher = false;
	
	public GameObject explosion_Prefab;
	public int CollisionsCount=0;
	
	
	public virtual void Start () 
	{
		animator = (Animator) gameObject.GetComponentInChildren(typeof(Animator));
		
		HelicopterWeaponScript = (Helicopter_Weapon_Script)GameObject.FindGameObjectWithTag("Player").GetComponent("Helicopter_Weapon_Script");
		
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		// The Finish tag marks a destroyed vehicle, so later hits are ignored and Dismantle runs
		// once.
		if(!gameObject.tag.Equals("Finish"))
		{
			string collidedObjectName=collision.gameObject.name;
			
			if(collidedObjectName.Equals("HomingMissilePrefab(Clone)"))
				
			{
				
				Dismantle();
				
			}
			else if(collidedObjectName.Equals("RocketProjectile(Clone)"))
				
			{
				// Because the counter is shared, 5 bullets followed by one rocket reach 6 and
				// destroy the vehicle.
				CollisionsCount++;
				if(CollisionsCount >= 6)
				{
					
					Dismantle();
				}
				
			}
			else if(collidedObjectName.Equals("Bullet(Clone)"))
				
			{
				CollisionsCount++;
				if(CollisionsCount >= 14)
				{
					Instantiate(explosion_Prefab, collision.collider.transform.position, transform.rotation);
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
		Invoke("DestroyObject", 5);
	}
	
	//DESTOYING OBJECT
	public virtual void DestroyObject()
	{
		Object.Destroy(gameObject);
	}
	
}
