/*
 * Shows a remote player's vehicle according to a type number and the camera's distance. Only type
 * 2, the helicopter, turns on a renderer, a collider and sound. Once per second, Update hides
 * everything beyond GameManager.playerSeeDistance and restores the current type when the camera is
 * back in range.
 */
using UnityEngine;

public class NetworkVehicleManager : MonoBehaviour {
	
	[System.NonSerialized]
	public string playerID;
	
	public GameObject playerMainObject;
	
	[System.NonSerialized]
	public int currentVehicleType = 1;
	public GameObject helicopterObject;
	
	public GameObject helicopterCollider;
	
	bool rendererEnabled = true;
	
	float updateFrequency = 1;
	float lastTime = -1;
	
	// Use this for initialization
	void Start (){}
	
	public void SetNetworkVehicleTypeToNone(){
		SetNetworkVehicleType(0);
	}
	
	public void SetNetworkVehicleType(int passedVehicleType){
		// Passing the type that is already set does nothing. Since the initial type is 1, a first
		// call with 1 changes nothing.
		if(passedVehicleType != currentVehicleType){
			currentVehicleType = passedVehicleType;
			
			DisabledAllVehicles();
			
			if(rendererEnabled){
				UpdateNetworkVehicleType();
			}
		}
	}
	
	public void UpdateNetworkVehicleType(){
		switch (currentVehicleType){
			case 0:
				break;
			
			case 1:
				break;
			
			case 2:
				helicopterObject.GetComponent<MeshRenderer>().enabled = true;
				helicopterCollider.GetComponent<Collider>().enabled = true;
				helicopterObject.audio.Play();
				break;
			
		}
	}
	
	void DisabledAllVehicles(){
		helicopterObject.audio.Stop();
		
		helicopterObject.GetComponent<MeshRenderer>().enabled = false;
		helicopterCollider.GetComponent<Collider>().enabled = false;
	}

	
	void Update (){
		if (Time.time > lastTime + updateFrequency){ //update ever <updateFrequency> time
			float dist = Vector3.Distance(Camera.main.transform.position, transform.position);

			if(dist < GameManager.playerSeeDistance){
				if(!rendererEnabled){
					// This line requires the object to have a parent transform.
					Debug.Log("obj " + transform.parent.name + "dist = " + dist);
					rendererEnabled = true;
					
					DisabledAllVehicles();
					
					UpdateNetworkVehicleType();

				}
			}else{
				// The flag makes each change of visibility happen only once per crossing of the
				// distance threshold.
				if(rendererEnabled){
					rendererEnabled = false;
					DisabledAllVehicles();
				}
			}
			
			lastTime = Time.time;
		}
	}
}
