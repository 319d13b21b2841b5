/*
 * Turns this object into a text label that faces away from the player and shows how far the player
 * is beyond the allied outpost's safe radius. Start registers the object as the static closest
 * outpost and picks a target by tag. Update, throttled by quality, measures from the current FPS
 * player if there is one, else from the target. It writes the distance to GameManager and colours
 * the text green at zero, yellow otherwise.
 */
using UnityEngine;

public class AlliedOutpostDistance : MonoBehaviour {

	public enum NameTagTypes {
		None,
		IsAllyTarget,
		IsGroupTarget,
		IsEnemyTarget
	}
	[System.NonSerialized]
	public NameTagTypes nameTagType;
	[System.NonSerialized]
	public Transform target;
	public static GameObject closestOutpostInstance;

	float updateFrequency = 1;

	// Timing vars
	float lastTime = -1;

	void Start () {
		closestOutpostInstance = gameObject;

		if(GameObject.FindWithTag("Player") != null)
		{
			GameObject clone = GameObject.FindWithTag("Player");
			target = clone.transform;
		}
		else if(GameObject.FindWithTag("TemporaryPlayer") != null)
		{
			GameObject clone = GameObject.FindWithTag("TemporaryPlayer");
			target = clone.transform;
		} 
	}

	void Update () {
		if(target != null)
		{
			// Refresh interval is 1 / (1 + updateFrequency * quality), so quality 3 gives 1 / 4 =
			// 0.25 s between updates.
			if(Time.time > lastTime + (1f / (1f + (updateFrequency * GameManager.cachedGameQuality))))
			{
				if(VehicleManager.currentFPSPlayer != null)
				{
					// Looks at the player's position mirrored through this object, so the forward
					// axis points away from the viewer.
					transform.LookAt(2 * transform.position - VehicleManager.currentFPSPlayer.transform.position);
					GameManager.closestOutpostDistance = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
				}
				else
				{
					transform.LookAt(2 * transform.position - target.transform.position);
					GameManager.closestOutpostDistance = Vector3.Distance(target.transform.position, transform.position);
				}
				// Truncates the distance, then subtracts the safe radius: 57.8 m with a radius of
				// 50 shows 7.
				GameManager.closestOutpostDistanceDisplayed = (int) GameManager.closestOutpostDistance - GameManager.alliedOutpostSafeDistance;
				// Anything below 1, including negative values inside the radius, is shown as 0.
				if(GameManager.closestOutpostDistanceDisplayed < 1)
				{
					renderer.material.color = Color.green;
					GameManager.closestOutpostDistanceDisplayed = 0;
				}
				else
				{
					renderer.material.color = Color.yellow;
				}

				GetComponent<TextMesh>().text = "Safe Distance : " + GameManager.closestOutpostDistanceDisplayed.ToString() + " m";

				lastTime = Time.time;
			}
		}
	}
}
