/*
 * Holds prefab references set in the Inspector, and publishes this component through the static
 * thisInstance, assigned in Start.
 */
using UnityEngine;

public class GameManagersObjects : MonoBehaviour {
	
	public GameObject PlayerVoicePrefab;
	public GameObject PlayerPrefab;
	
	public GameObject DeadSplashPrefab;
	
	public GameObject allyBulletPrefab;
	public GameObject enemyBulletPrefab;
	
	public static GameManagersObjects thisInstance;
	
	public GameManagersObjects () {
		
	}

	void Start () {
		thisInstance = this;
	}
	
	

}
