using UnityEngine;

public class activation : MonoBehaviour {
	private GameObject player;
	private GameObject obj;

	// Use this for initialization
	void Start () {
	player=GameObject.FindGameObjectWithTag("Player");
		obj=GameObject.Find("EnemyGroup3");
		// The reference is kept because GameObject.Find cannot locate the group once it is
		// inactive.
		obj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs every frame, so the group is active only within 250 units of the player.
		if(Vector3.Distance(player.transform.position,obj.transform.position)<250f){
			obj.SetActive(true);
		}
		else {obj.SetActive(false);}

	}
}
