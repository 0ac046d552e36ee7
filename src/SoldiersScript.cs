/*
 * Moves one enemy soldier through IDLE, RUN, FIRE and DEAD states. The soldier's number from the
 * shared counter staggers its start delay and goal offset. Update first picks the state from
 * distance to the player, the delay or arrival, then runs that state's handler. A projectile hit
 * sets Destroyed, which forces DEAD.
 */
using UnityEngine;

[System.Serializable]
public class SoldiersScript : MonoBehaviour {

	public Transform Destination;
	public bool Destroyed = false;
	public GameObject ExplosionPrefab;
	public bool DeadCalled=false;
	float Range=2;
	float Delay;
	float DelayTimer;
	
	int EnemyNo;
	Vector2 CurrentPos,DestPos,ChgPos;
	Transform PlayerHelicopter;
	Vector3 reachedpos;
	
	public EnemyStates enemyState;
	public bool once;
	Transform mTransform;
	public virtual void Awake()
	{
		mTransform=transform;
	}

	// Use this for initialization
	public virtual void Start () 
	{
		DelayTimer=0;
		enemyState = EnemyStates.IDLE;
		EnemyNo = AppLevelData.EnemyCount++;
		// Soldier 3 gets offset 6 and a 0.75 s delay. Soldier 0 gets offset 0 and no delay.
		Range = EnemyNo * 2;
		Delay = EnemyNo * 0.25f;
		PlayerHelicopter=GameObject.FindGameObjectWithTag("Player").transform;
		
		// Even numbers aim at (+Range, -Range) from Destination and odd numbers at (-Range,
		// +Range), so neighbours spread to opposite sides. The Vector2 y holds world z.
		if(EnemyNo%2==0)
			DestPos = new Vector2(Destination.position.x + Range, Destination.position.z - Range);
		else
			DestPos = new Vector2(Destination.position.x - Range, Destination.position.z + Range);
		
	}
	// Update is called once per frame
	public virtual void Update () 
	{
		if(enemyState==EnemyStates.FIRE)
		{
			// LookRotation of the player-to-soldier vector faces away from the player, so adding
			// 180 turns the soldier toward it. Only yaw is changed.
			float targetAngleY=Quaternion.LookRotation(mTransform.position-PlayerHelicopter.position).eulerAngles.y+180;
			Quaternion newrotation = mTransform.rotation;
			Vector3 targetAngle = newrotation.eulerAngles;
			targetAngle.y = targetAngleY;
			newrotation.eulerAngles = targetAngle;
			mTransform.rotation=newrotation;
			transform.position=reachedpos;
		}
		else
		{
			if(Vector3.Distance(transform.position,PlayerHelicopter.transform.position) < 200)
			{
				print("in range");
				reachedpos=transform.position;
				enemyState=EnemyStates.FIRE;
				
			}
			
			if(DelayTimer>=Delay && enemyState==EnemyStates.IDLE)
			{
				enemyState=EnemyStates.RUN;
				DelayTimer=0;
				reachedpos=transform.position;
			}
			else if(enemyState==EnemyStates.RUN)
			{
				// Arrival is a box of plus or minus Range, at least 1, on x and z around DestPos. The
				// Lerp only approaches the target, so this box is what ends the run.
				float box = Range > 0 ? Range : 1;
				if(mTransform.position.x<=DestPos.x+box && mTransform.position.x>=DestPos.x-box && mTransform.position.z <= DestPos.y+box && mTransform.position.z>=DestPos.y -box)
				{
					
					enemyState = EnemyStates.FIRE;
					reachedpos=transform.position;
				}
			}
			
			DelayTimer+=Time.deltaTime;
		}
		
		if(Destroyed)
			enemyState=EnemyStates.DEAD;
		
		switch(enemyState)
		{
			case EnemyStates.IDLE:{return;}
			case EnemyStates.RUN:{Move();break;}
			case EnemyStates.FIRE:{Fire();break;}
			case EnemyStates.DEAD:{Dead();break;}
		}
	}

	//ENEMEY MOVEMENT
	public virtual void Move()
	{
		if(enemyState != EnemyStates.FIRE)
		{
		CurrentPos = new Vector2(mTransform.position.x, mTransform.position.z);
		// A Lerp fraction of 0.15 per second takes a share of the remaining gap each frame: about
		// 0.25 percent at 60 fps. Steps therefore shrink near the goal.
		Vector2 StepPos = Vector2.Lerp(CurrentPos, DestPos, Time.deltaTime*0.15f);
		mTransform.position = new Vector3(StepPos.x, mTransform.position.y, StepPos.y);
		}
	}

	//ENEMY ATTACK
	public virtual void Fire()
	{
		if(gameObject.name.Equals("Marine_Troop_rifle"))
			mTransform.animation.Play("Fire_standing");
		else
			mTransform.animation.Play("Rocket_Fire_Position");
	}

	//ENEMY DEATH

	public virtual void Dead()
	{
		// Update calls Dead every frame after death, so this flag limits the reward, explosion and
		// removal to a single run.
		if(!DeadCalled)
		{	
			AppLevelData.doller+=5;	
			DeadCalled=true;
			Instantiate(ExplosionPrefab, mTransform.position, mTransform.rotation);
			if(gameObject.name.Equals("Marine_Troop_rifle"))
				animation.CrossFade("Die_knocked_backward");
			else
				animation.CrossFade("MRG_Daying_on_back");
			Invoke("DestroyObject", 5);
		}
	}
	//A hit by the player's bullet, rocket, homing missile or bomb kills the soldier
	public virtual void OnCollisionEnter(Collision collision)
	{
		string collidedObjectName=collision.gameObject.name;
		if(collidedObjectName.Equals("Bullet(Clone)") || collidedObjectName.Equals("RocketProjectile(Clone)") || collidedObjectName.Equals("HomingMissilePrefab(Clone)") || collidedObjectName.Equals("Bomb(Clone)"))
		{
			Destroyed=true;
		}
	}

	//DESTOYING ENEMY
	public virtual void DestroyObject()
	{
		Object.Destroy(gameObject);
	}
	
}
