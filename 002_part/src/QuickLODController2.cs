/*
 * Switches an object between a detailed and a simpler model based on its distance from the player,
 * and hides both beyond the game's global view distance. Start finds the player by tag. Update
 * re-evaluates at most once per interval, measuring from the vehicle manager's current
 * first-person player when one is set.
 */
using UnityEngine;

public class QuickLODController2 : MonoBehaviour
{
	Transform target;
	
	[System.NonSerialized]
	public GameObject currentLodGameObject;

	int lod0SeeDistanceOrigin;
	
	public GameObject lod0;
	public GameObject weaponLod0;
	int lod0SeeDistance;
	
	public GameObject lod1;
	public GameObject weaponLod1;
	
	float dist;
	
	/// <summary>
	/// Updates per second; 1 means one distance check per second.
	/// </summary>
	float updateFrequency = 1;
	/// <summary>
	/// -1 makes the first Update run the check immediately.
	/// </summary>
	float lastTime = -1;

	void Start()
	{
		if (GameObject.FindWithTag("Player") != null)
		{
			GameObject player = GameObject.FindWithTag("Player");
			this.target = player.transform;
		}
		else if (GameObject.FindWithTag("TemporaryPlayer") != null)
		{
			GameObject tempPlayer = GameObject.FindWithTag("TemporaryPlayer");
			this.target = tempPlayer.transform;
		}
	}
	
	void Update()
	{	
		if (Time.time > this.lastTime + 1 / this.updateFrequency)
		{
			// Higher game quality pushes the detail threshold outward by 3 units per level, e.g.
			// quality 2 adds 6.
			this.lod0SeeDistance = this.lod0SeeDistanceOrigin + GameManager.cachedGameQuality * 3;

			if (VehicleManager.currentFPSPlayer != null)
				dist = Vector3.Distance (VehicleManager.currentFPSPlayer.transform.position, transform.position);
			else
				dist = Vector3.Distance (this.target.transform.position, transform.position);

			// The global view distance is tested first, so beyond it neither model is shown and
			// currentLodGameObject becomes null.
			if (dist > GameManager.playerSeeDistance)
			{
				this.lod0.SetActive(false);
				this.lod1.SetActive(false);

				this.currentLodGameObject = null;
			}
			else if (dist > this.lod0SeeDistance)
			{
				this.currentLodGameObject = this.lod1;
				this.lod0.SetActive(false);
				this.lod1.SetActive(true);
			}
			else
			{
				this.currentLodGameObject = this.lod0;
				this.lod0.SetActive(true);
				this.lod1.SetActive(false);
			}
			
			this.lastTime = Time.time;
		}
	}
}
