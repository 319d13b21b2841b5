/*
 * Runs one item pickup spot for a soldier player. FixedUpdate checks distances every two seconds
 * through a state counter shared by every pickup point. It sends RequestItemType to the game
 * manager once the player is in sight range and RequestItemPickup once the player is within pickup
 * range. SetItemType spawns the shown item, SetItemPickedUp removes it, and a respawn delay resets
 * the requests. In TDM and Infection modes each point destroys itself instead.
 */
using UnityEngine;

public class PickupItemPoint : MonoBehaviour {
	private GameManager gameManager;
	private GameObject weaponManager;
	
	[System.NonSerialized]
	public string itemID;
	
	[System.NonSerialized]
	public string itemClass;
	
	[System.NonSerialized]
	public string itemType;
	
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
	
	/// <summary>
	/// Ranges in world units: 25 for the respawn check, 22 to ask for the item type and 4 to ask
	/// for a pickup. respawnTime is in seconds.
	/// </summary>
	private int distanceToUpdate = 25;
	private int distanceToSeeItem = 22;
	private int distanceToPickupItem = 4;
	private float respawnTime = 120;
	
	private float itemDistance = 999;
	
	/// <summary>
	/// Used directly as the interval, so 2 means one check every 2 seconds.
	/// </summary>
	private float updateFrequency = 2; // Multiplied By Seconds To Check Property Updates; 1 = 1 Second | 0.5 = 0.5 Seconds
	
	private float lastTime = -1f;
	
	/// <summary>
	/// Shared gate for all pickup points: 0 until the player and game manager exist outside TDM and
	/// Infection, then 1, then 2 when a player exists. Any instance may advance it, so later points
	/// skip the warm-up.
	/// </summary>
	private static int allowedToUpdateState = 0;
	
	// ---- Start ---- //	
	// Called When Script Becomes Enabled And Active
	private void Start() {
		if (GameObject.Find("PlayerIOSettings")) {
			gameManager = GameObject.Find("PlayerIOSettings").GetComponent<GameManager>();
			
			spawnPosition = transform.position;
			spawnRotation = transform.rotation;
			// Positions truncate toward zero, so (5.9, 0.4, -7.6) gives "x5|y0|z-7". Points that
			// truncate to the same integers share an ID.
			itemID = "x" + ((int)spawnPosition.x).ToString() + "|y" + ((int)spawnPosition.y).ToString() + "|z" + ((int)spawnPosition.z).ToString();
			name = itemID;
		}
	}
	
	// ---- FixedUpdate ---- //
	// Called With Every Physics Tic
	private void FixedUpdate() {
		// Outside the soldier vehicle type the whole check is skipped, including the lastTime
		// update.
		if (VehicleManager.currentVehicleType != VehicleManager.VehicleTypes.Soldier) {
			return;
		}
		
		if (Time.time > lastTime + updateFrequency) {
			lastTime = Time.time;
			if (allowedToUpdateState >= 1) {
				if (allowedToUpdateState >= 2) {
					itemDistance = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
					// Respawn: an itemDestroyedAtTime of 0 means nothing is waiting. If an item is
					// taken at 100 s with respawnTime 120, the flags clear on the first check
					// after 220 s with the player within 25 units, so both requests can be sent
					// again.
					if (itemDistance < distanceToUpdate && itemDestroyedAtTime != 0 && Time.time > itemDestroyedAtTime + respawnTime) {
						itemDestroyedAtTime = 0f;
						itemPickedUp = false;
						itemTypeSetRequested = false;
						itemPickUpRequested = false;
					}
					if (!itemPickedUp) {
						if (itemDistance < distanceToPickupItem) {
							// pickupAreaEntered limits the request to entering the 4-unit range.
							// itemPickUpRequested keeps it to one request per item until the
							// respawn reset clears it.
							if (!pickupAreaEntered) {
								if (!itemPickUpRequested) {
									itemPickUpRequested = true;
									gameManager.SendMessage("RequestItemPickup",itemID);
								}
								pickupAreaEntered = true;
							}
						} else if (itemDistance < distanceToSeeItem) {
							// Between 4 and 22 units the type is requested once per item. Leaving
							// the pickup range also clears pickupAreaEntered, so re-entering sets
							// it again.
							if (!itemTypeSetRequested) {
								itemTypeSetRequested = true;
								gameManager.SendMessage("RequestItemType",itemID);
							}
							pickupAreaEntered = false;
						} else {
							pickupAreaEntered = false;
						}
					}
				} else if (VehicleManager.currentFPSPlayer != null) {
					allowedToUpdateState = 2;
				}
			} else if (VehicleManager.currentFPSPlayer != null && gameManager != null && GameManager.currentGameMode != GameManager.GameModeTypes.TDM && GameManager.currentGameMode != GameManager.GameModeTypes.Infection) {
				allowedToUpdateState = 1;
			} else if (VehicleManager.currentFPSPlayer != null && gameManager != null) {
				if (GameManager.currentGameMode == GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.Infection) {
					Destroy(gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Must run before SetItemType, which branches on itemClass.
	/// </summary>
	public void SetItemClass (string passedItemClass) {
		itemClass = passedItemClass;
	}

	public void SetItemType (string passedItemType) {
		Debug.Log("passedItemType = " + passedItemType);
		
		itemType = passedItemType;
		// For example, class "Weapons" with type "Axe" spawns ItemAxe labelled "Axe", while type
		// "Minigun" spawns ItemWeaponUnknown labelled "Minigun (Coming Soon)". Unlisted Health
		// types and any other class fall back to ItemMoney with the same suffix.
		if (itemClass == "Health") {
			if (itemType == "Pain Killers") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemPainKillers"), transform.position, transform.rotation) as GameObject;
				// SendMessage reaches a SetNameTagText method on any component of the spawned
				// object, private or not, such as NameTagText.
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else if (itemType == "Antibiotics") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemAntibiotics"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else if (itemType == "Money") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemMoney"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemMoney"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType + " (Coming Soon)");
			}
		} else if (itemClass == "Weapons") {
			if (itemType == "Scar-H") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else if (itemType == "Scar-H Silenced") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else if (itemType == "Double Barreled Shotgun") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else if (itemType == "AWM Sniper") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else if (itemType == "Axe") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemAxe"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else if (itemType == "Pistol") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else if (itemType == "WA 2000 Sniper") {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType);
			} else {
				itemGameObject = Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation) as GameObject;
				itemGameObject.SendMessage("SetNameTagText", passedItemType + " (Coming Soon)");
			}
		} else {
			itemGameObject = Instantiate(ItemManager.GetItem("ItemMoney"), transform.position, transform.rotation) as GameObject;
			itemGameObject.SendMessage("SetNameTagText", passedItemType + " (Coming Soon)");
			
		}
	}
	
	public void SetItemPickedUp (bool passedItemIsPickedUp) {
		// Both outcomes mark the item taken and start the respawn timer. Only a true result sends
		// itemType to the WeaponManager object as a PickupWeapon message.
		itemPickedUp = true;
		if (passedItemIsPickedUp) {
			if (itemGameObject != null) {
				Destroy(itemGameObject);
			}
			// Starts the respawn timer even when the item had not been spawned here yet.
			itemDestroyedAtTime = Time.time;
			if (itemType != null && GameObject.Find("WeaponManager")) {
				weaponManager = GameObject.Find("WeaponManager");
				weaponManager.SendMessage("PickupWeapon", itemType);
			}
		} else {
			if (itemGameObject != null) {
				Destroy(itemGameObject);
			}
			itemDestroyedAtTime = Time.time;
		}
	}
	
	public void ResetPosition() {
		transform.position = spawnPosition;
		transform.rotation = spawnRotation;
	}
}
