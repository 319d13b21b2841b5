/*
 * Gives a capture point its letter tag and numeric ID from its object name, shows its capture
 * percentage, and tells GameManager whenever the local FPS player enters or leaves a 30-unit
 * radius around it. UpdateCPPercent and UpdateTextColor only change the two text tags.
 */
using UnityEngine;
using System;

public class CapturePoint : MonoBehaviour {
	private GameManager gameManager;
	[NonSerialized]
	public int capturePointID = 99;
	
	public GameObject nameTag;
	public GameObject percentTag;
	
	private float updateFrequency = 1f;
	private float lastTime = -1f;
	private bool isInRangeOfCapturePoint;
	
	void Start() {
		// Without this object gameManager stays null, and Update never reports.
		if(GameObject.Find("PlayerIOSettings")) {
			gameManager = GameObject.Find("PlayerIOSettings").GetComponent<GameManager>();
		}
		
		if(this.name == "CapturePointID0") {
			nameTag.GetComponent<TextMesh>().text = "A";
			capturePointID = 0;
		} else if(this.name == "CapturePointID1") {
			nameTag.GetComponent<TextMesh>().text = "B";
			capturePointID = 1;
		} else if(this.name == "CapturePointID2") {
			nameTag.GetComponent<TextMesh>().text = "C";
			capturePointID = 2;
		} else if(this.name == "CapturePointID3") {
			nameTag.GetComponent<TextMesh>().text = "D";
			capturePointID = 3;
		} else if(this.name == "CapturePointID4") {
			nameTag.GetComponent<TextMesh>().text = "E";
			capturePointID = 4;
		}
		
		// From here on the object is named by its ID, e.g. CapturePointID2 becomes "2"; an
		// unmatched name keeps ID 99 and becomes "99".
		this.name = capturePointID.ToString();
	}
	
	void UpdateCPPercent(int percentageAmount) {
		// These three values blank the tag; any other, such as 45, shows as "45%".
		if(percentageAmount == 0 || percentageAmount == 100 || percentageAmount == 200) {
			percentTag.GetComponent<TextMesh>().text = string.Empty;
		} else {
			percentTag.GetComponent<TextMesh>().text = percentageAmount.ToString() + "%";
		}
	}
	
	void UpdateTextColor(Color colorForText) {
		nameTag.renderer.material.color = colorForText;
		percentTag.renderer.material.color = colorForText;
	}
	
	void Update() {
		// send this data up to the gamemanager if the player is in range of the capture point
		if(gameManager != null && VehicleManager.currentFPSPlayer != null && Time.time > lastTime + 1 / updateFrequency) {
			if(Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, this.transform.position) < 30f) {
				if(!isInRangeOfCapturePoint) {
					isInRangeOfCapturePoint = true;
					// send event
					SendCapturePointState();
				}
			} else {
				if(isInRangeOfCapturePoint) {
					isInRangeOfCapturePoint = false;
					// send event
					SendCapturePointState();
				}
			}
			
			lastTime = Time.time;
		}
	}
	
	void SendCapturePointState() {
		gameManager.SendCapturePointState(capturePointID, isInRangeOfCapturePoint);
	}
}
