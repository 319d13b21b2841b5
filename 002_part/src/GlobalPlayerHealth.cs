/*
 * Tracks the local player's health in the static hitPoints field and applies damage, throttled
 * pain sounds and death. On death it messages the "PlayerIOSettings" object, moves the player to a
 * team menu location and clears isAlive. SpawnPlayer restores full health and places the player at
 * a random tagged spawn point, then sets isAlive again one second later. Update fades a camera
 * overlay in as health drops. Unity's SendMessage can reach the private handlers by name.
 */
using UnityEngine;
using System.Collections;

public class GlobalPlayerHealth : MonoBehaviour
{

	private Transform levelSpawnTransform;
	
	private GameObject playerIOClient;
	/// <summary>
	/// Static, so every instance shares one value. It starts at 0, so the overlay stays hidden
	/// until SpawnPlayer fills it.
	/// </summary>
	public static float hitPoints = 0;
	
	public bool isAlive = true;
	public int gameMode = 1;
	
	//This is the maximum amount of health the player can have
	public float maximumHitPoints = 100;
		
	//This is how fast the healing process is after the damage has stopped
	public float regenerationSpeed = 10;
	
	public AudioClip painLittle;
	public AudioClip painBig;
	public AudioClip die;
	
	public Rigidbody deadReplacement;
	
	public GameObject guiHealthOnCamera;
	private Color tempColor;
	
	//Have we been hurt?
	private float gotHitTimer = -1;
	
	// Private memeber data
	private float healthGUIWidth = 100;
	
	// Singleton instance
	public static GlobalPlayerHealth _instance;
	
	private GameObject globalMenuLocation;
	private Transform globalMenuLocationTF;
	
	void Start() 
	{
		//Server objects
		_instance = this;
		playerIOClient = GameObject.Find("PlayerIOSettings");
	}
	
	/// <summary>
	/// Awake runs before Start, so playerIOClient is set before any other component's Start; Start
	/// repeats the same lookup.
	/// </summary>
	void Awake ()
	{
		//Server objects
		playerIOClient = GameObject.Find("PlayerIOSettings");
	}
	
	void SetGameMode (int passedGameMode)
	{
		gameMode = passedGameMode;
	}
	
	void SetPlayerDamageID (string passedPlayerID)
	{
	}
	
	void PlayerDamage (int damage)
	{
		if(isAlive) {
			
			// Health below zero returns at once, but exactly zero still takes damage and reaches
			// the death check.
			if(hitPoints < 0)
			return;
			
			hitPoints -= damage;
			GameManagerMenu.lastHPTime = Time.time;
			 
			// gotHitTimer starts at -1, so the first hit always plays a sound. After that, a 0.5 s
			// clip blocks further pain sounds for a random 1 to 1.5 s.
			if(Time.time > gotHitTimer) {
				if(painBig && painLittle) { 
	    			// With maximumHitPoints 100, the big clip plays below 20 health or for any
	    			// single hit over 100.
	    			if(hitPoints < maximumHitPoints * 0.2 || damage > 100) {
						// PlayOneShot multiplies this scale by the source volume, so a volume of
						// 0.5 gives a scale of 2 and the clip still plays at full level.
						audio.PlayOneShot(painBig, 1.0F / audio.volume);
		    			gotHitTimer = Time.time + Random.Range(painBig.length * 2, painBig.length * 3);
	    			} else {
						audio.PlayOneShot(painLittle, 1.0F / audio.volume);
		    			gotHitTimer = Time.time + Random.Range(painLittle.length * 2, painLittle.length * 3);
					}
				}
	    	}
			
			// Death at zero health or below.
			if(hitPoints <= 0) {
				// The killer is reported as the fixed string "999".
				playerIOClient.SendMessage("IWasKilledByZombie", 999.ToString());
				Die();
				
			}
		}
	}
	
	void SetHealth (int passedHealth) 
	{
		hitPoints = passedHealth;
		
		GameManagerMenu.lastHPTime = Time.time;
		
		if(Time.time > gotHitTimer) {
			if(painBig && painLittle) { 
    			// These thresholds are fixed and ignore maximumHitPoints. Below 50 plays the big
    			// clip, exactly 50 or 100 plays nothing, and any other value above 50 plays the
    			// little clip. This method never triggers death.
    			if(hitPoints < 50) {
					audio.PlayOneShot(painBig, 1.0F / audio.volume);
	    			gotHitTimer = Time.time + Random.Range(painBig.length * 2, painBig.length * 3);
    			} else if(hitPoints > 50 && hitPoints != 100){
					audio.PlayOneShot(painLittle, 1.0F / audio.volume);
	    			gotHitTimer = Time.time + Random.Range(painLittle.length * 2, painLittle.length * 3);
				}
			}
    	}
	}
	
	public void Die()
	{	
		GameManager.allowedToSpawn = false;
		GameManager.lastSpawnTime = Time.time;
		playerIOClient.SendMessage("SetVehicleType", VehicleManager.VehicleTypes.None);
		
		isAlive = false;
		playerIOClient.SendMessage("SetDeadControls");
		
		// The player is moved before the clip plays, so the death sound is heard at the menu
		// location.
		SetGlobalMenuPosition();
		
		if(die != null)
			AudioSource.PlayClipAtPoint(die, VehicleManager.currentFPSPlayer.transform.position);
			
	}
	
	void SetGlobalMenuPosition() {

		if(GameManager.myTeamID == 1) {
			globalMenuLocation = GameObject.Find("GlobalMenuLocation");
			
		} else {
			globalMenuLocation = GameObject.Find("GlobalMenuLocationT2");
		}
		globalMenuLocationTF = globalMenuLocation.transform;
		
		VehicleManager.currentFPSPlayer.transform.position = globalMenuLocationTF.position;
		VehicleManager.currentFPSPlayer.transform.rotation = globalMenuLocationTF.rotation;
		
		
		
	}
	
	void SpawnPlayer()
	{
		playerIOClient.SendMessage("PlayerHasRespawned");
		hitPoints = maximumHitPoints;
		
		GameManagerMenu.lastHPTime = Time.time;
		
		//Level spawnpoints are located under tags
		GameObject[] spawnPoints;
		
		if(GameManager.isEditorServer) {
			spawnPoints = GameObject.FindGameObjectsWithTag("MEditSpawnPointM");	
		} else if(GameManager.myTeamID == 1) {
			spawnPoints = GameObject.FindGameObjectsWithTag("LevelSpawnPoint");	
		} else {
			spawnPoints = GameObject.FindGameObjectsWithTag("LevelSpawnPointT2");	
		}
		
		
		// The integer Random.Range excludes its upper bound, so the index runs from 0 to Length -
		// 1.
		int spawnPointIndex = Random.Range(0, spawnPoints.Length);
		levelSpawnTransform = spawnPoints[spawnPointIndex].transform;
		
		VehicleManager.currentFPSPlayer.transform.position = levelSpawnTransform.position;
		VehicleManager.currentFPSPlayer.transform.rotation = levelSpawnTransform.rotation;
		
		// isAlive stays false for this second, so PlayerDamage ignores hits right after respawn.
		StartCoroutine(SetAlive());
	}
	
	IEnumerator SetAlive()
	{
		yield return new WaitForSeconds(1.0f);
		
		isAlive = true;
	}
	
	void Update ()
	{
		//Health Indicator
		if(GameManager.allowHealthIndicator) {
			tempColor = guiHealthOnCamera.guiTexture.color;
			
			// The upper bound is a fixed 100, not maximumHitPoints.
			if(hitPoints < 100 && hitPoints > 0) {
				guiHealthOnCamera.guiTexture.enabled = true;
				// Alpha is 1 - health/maximum, so 75 of 100 gives 0.25 and 10 gives 0.9.
				tempColor.a = ((hitPoints / maximumHitPoints) * -1) + 1;
				guiHealthOnCamera.guiTexture.color = tempColor;
			}  
			
			if(hitPoints <= 0) {
				guiHealthOnCamera.guiTexture.enabled = false;
				tempColor.a = 0;
				guiHealthOnCamera.guiTexture.color = tempColor;
			}
		}
		
		// This sits outside the indicator check, so full health hides the overlay even when the
		// indicator is off.
		if(hitPoints >= 100) {
			guiHealthOnCamera.guiTexture.enabled = false;
		}
	}
}
