using UnityEngine;

public class ItemNameTag : MonoBehaviour {
 
	private Transform target;
		
	private float dist;
	private int distanceToSee = 10;
	private int _distanceToSee = 10;
	
	private float updateFrequency = 1;
	private float lastTime = -1;
			
	void Start() {
		
		_distanceToSee = distanceToSee;
	 
	    // if there is a gameobject tagged "Player"
		if(GameObject.FindWithTag("Player") != null)
		{
			// find the gameobject tagged "Player"
	        GameObject pl = GameObject.FindWithTag("Player");
			// target is the player transform
	        target = pl.transform;
		}
		else if(GameObject.FindWithTag("TemporaryPlayer") != null)
		{
			// find the gameobject tagged "TemporaryPlayer"
	        GameObject pl = GameObject.FindWithTag("TemporaryPlayer");
			// target is the player transform
	        target = pl.transform;	
		}
	}
	
	void Update (){
		// The interval is 1 / (1 + quality): quality 0 updates once per second, and quality 3
		// every 0.25 s.
		if(Time.time > lastTime + 1 / (1 + updateFrequency * GameManager.cachedGameQuality)) {
			
			// get the distance between the player and the object this script is attached to
			if(VehicleManager.currentFPSPlayer != null) {
				// Looking at the player's position mirrored through the tag points its forward
				// axis straight away from the player.
				transform.LookAt(2 * transform.position - VehicleManager.currentFPSPlayer.transform.position);
	        	dist = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
			} else {
				transform.LookAt(2 * transform.position - target.transform.position);
	        	dist = Vector3.Distance(target.transform.position, transform.position);	
			}
			// The 10 unit range is fixed and does not scale with quality.
			if(dist < _distanceToSee){
	          // if the distance to the player is less than the distance to hide, show the object
				if(renderer.enabled == false){
		            renderer.enabled = true;
				}
	        }
	        else{
	          // if the distance to the player is greater than the distance to hide, hide the object
				if(renderer.enabled == true){
		            renderer.enabled = false;
				}
	        }
			lastTime = Time.time;
		}
	}
}
