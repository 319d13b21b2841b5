using UnityEngine;

public class HideMeshByDistance : MonoBehaviour {
 
	private Transform target;
		
	private float dist;
	public int distanceToSee = 45;
	private int _distanceToSee = 45;
	private int currentDistanceToSee = 45;
	
	private float updateFrequency = 1;
	private float lastTime = -1;
	
	void Start(){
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
	
	void Update(){
		// The check runs once every 1 / updateFrequency seconds, which is once per second at 1.
		if(Time.time > lastTime + 1 / updateFrequency) {
			// Each quality level adds 60 units of view range: 45 + 2 * 60 = 165.
			currentDistanceToSee = distanceToSee + GameManager.cachedGameQuality * 60;
			
			// get the distance between the player and the object this script is attached to
			if(VehicleManager.currentFPSPlayer != null) {
	        	dist = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
			} else {
	        	// Falls back to the tagged player found in Start when no FPS player exists; target
	        	// is null if neither tag was found.
	        	dist = Vector3.Distance(target.transform.position, transform.position);	
			}
			
	        if(dist < currentDistanceToSee){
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
