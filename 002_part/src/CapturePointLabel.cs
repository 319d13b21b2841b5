/*
 * Turns this label so its forward axis points away from the local player, refreshing more often at
 * higher game quality.
 */
using UnityEngine;
using System;

public class CapturePointLabel : MonoBehaviour {
	public enum NameTagTypes {
		None,
		IsAllyTarget,
		IsGroupTarget,
		IsEnemyTarget
	}
	[NonSerialized]
	public NameTagTypes nameTagType;
	[NonSerialized]
	public Transform target;
	
	private float updateFrequency = 1f;
	private float lastTime = -1f;
	
	void Start() {
		if(GameObject.FindWithTag("Player") != null) {
			GameObject localPlayer = GameObject.FindWithTag("Player");
			target = localPlayer.transform;
		} else if(GameObject.FindWithTag("TemporaryPlayer") != null) {
			GameObject localPlayer = GameObject.FindWithTag("TemporaryPlayer");
			target = localPlayer.transform;
		}
	}
	
	void Update() {
		// The interval is 1 / (1 + quality) seconds: quality 3 gives 0.25 s, quality 0 gives 1 s.
		if(target != null && Time.time > lastTime + 1 / (1 + (updateFrequency * GameManager.cachedGameQuality))) {
			if(VehicleManager.currentFPSPlayer != null) {
				// Looking at the player's position mirrored through the label faces it away from
				// them; the FPS player takes precedence over the target found in Start.
				this.transform.LookAt(2*this.transform.position - VehicleManager.currentFPSPlayer.transform.position);
			} else {
				this.transform.LookAt(2*this.transform.position - target.transform.position);
			}
			
			lastTime = Time.time;
		}
	}
}
