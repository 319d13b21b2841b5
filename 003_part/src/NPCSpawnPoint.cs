/*
 * Spawns an NPC prefab from NPCManager as a child of this point the first time the first-person
 * player comes within 200 units. Start records a position-based ID when the PlayerIOSettings
 * object exists. Update then checks about once a second, gated by a state counter shared by every
 * spawn point.
 */
using UnityEngine;

public class NPCSpawnPoint : MonoBehaviour {
	private GameManager gameManager;
	
	[System.NonSerialized]
	public string itemID;
	
	[System.NonSerialized]
	public bool itemPickedUp;
	
	[System.NonSerialized]
	public bool itemPickUpRequested;
	
	[System.NonSerialized]
	public bool itemTypeSetRequested;
	
	[System.NonSerialized]
	private bool pickupAreaEntered;
	
	[System.NonSerialized]
	public GameObject itemGameObject;
	
	[System.NonSerialized]
	public Vector3 spawnPosition = new Vector3(0f, 0f, 0f);
	
	[System.NonSerialized]
	public Quaternion spawnRotation = new Quaternion(0f, 0f, 0f, 0f);
	
	private float itemDestroyedAtTime;
	
	private int distanceToUpdate = 80;
	private int distanceToSeeItem = 60;
	private int distanceToPickupItem = 3;
	private float respawnTime = 120;
	
	private float itemDistance = 999;
	
	private float updateFrequency = 1; // Multiplied By Seconds To Check Property Updates; 1 = 1 Second | 0.5 = 0.5 Seconds
	private float updateFrequencyDivided;
	
	private float lastTime = -1f;
	
	public string enemyToSpawn = "NPCZombieBasic";
	
	/// <summary>
	/// Shared gate: 0 until a player and a game manager exist, then 1, then 2 once a player exists.
	/// Distance checks run only at 2.
	/// </summary>
	private static int allowedToUpdateState = 0;
	
	private bool hasBeenLoaded;
	
	// ---- Start ---- //	
	// Called When Script Becomes Enabled And Active
	private void Start() {
		if (GameObject.Find("PlayerIOSettings")) {
			gameManager = GameObject.Find("PlayerIOSettings").GetComponent<GameManager>();
			
			spawnPosition = transform.position;
			spawnRotation = transform.rotation;
			// Coordinates are cast to int, truncating toward zero: a position of (12.7, 3.2,
			// -40.9) gives "x12|y3|z-40".
			itemID = "x" + ((int)spawnPosition.x).ToString() + "|y" + ((int)spawnPosition.y).ToString() + "|z" + ((int)spawnPosition.z).ToString();
			name = itemID;
			// Without PlayerIOSettings this stays 0, so the Update check passes every frame.
			updateFrequencyDivided = 1f / updateFrequency;
		}
	}
	
	// ---- Update ---- //
	// Called Every Frame If Script Is Enabled
	private void Update() {
		if (Time.time > lastTime + updateFrequencyDivided) {
			if (allowedToUpdateState >= 1 && !hasBeenLoaded) {
				if (allowedToUpdateState >= 2 && VehicleManager.currentFPSPlayer != null) {
					itemDistance = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
					if (itemDistance < 200) {
						// Set before the NPC lookup, so a point whose NPC is not found is never
						// retried.
						hasBeenLoaded = true;
						if (NPCManager.thisInstance != null && NPCManager.GetNPC(enemyToSpawn) != null) {
							itemGameObject = Instantiate(NPCManager.GetNPC(enemyToSpawn), transform.position, transform.rotation) as GameObject;
							itemGameObject.transform.parent = transform;
							
							name = "Spawned | " + itemID;
						}
					}
				} else if (VehicleManager.currentFPSPlayer != null) {
					allowedToUpdateState = 2;
				}
			} else if (VehicleManager.currentFPSPlayer != null && gameManager != null) {
				allowedToUpdateState = 1;
			} else if (VehicleManager.currentFPSPlayer != null && gameManager != null) {
				Destroy(gameObject);
			}
			
			lastTime = Time.time;
		}
	}
	
	public void ResetPosition() {
		transform.position = spawnPosition;
		transform.rotation = spawnRotation;
	}
}
