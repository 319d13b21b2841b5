using UnityEngine;

public class SimpleDeadBody : MonoBehaviour {
	
	float spawnTime;
	float lifeTime = 10;
	
	// Use this for initialization
	void OnEnable (){
		spawnTime = Time.time;
	}
	
	// Update is called once per frame
	void Update (){
		if(Time.time > spawnTime + lifeTime){
			Spawner.Destroy(this.gameObject);
		}
	}
}
