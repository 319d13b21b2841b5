/*
 * Holds setters that copy player data into GameManager's static fields and applies its GUI skin
 * while guiVisible is true. ShowGUI and HideGUI flip that flag, and OnGUI reads it on each GUI
 * event.
 */
using UnityEngine;

public class GUIDisplay : MonoBehaviour {
	private GameObject dbStoreController;
	public GameObject playerIOSettings;
	private bool guiVisible = false;
	public GUISkin skin;
	
	// ---- Start ---- //	
	// Called When Script Becomes Enabled And Active
	private void Start() {
	}
	
	private void ShowGUI() {
		guiVisible = true;
	}
	
	private void HideGUI() {
		guiVisible = false;
	}
	
	private void SetVirtualBalance(float newVirtualBalance) {
		// The cast truncates toward zero, so 99.9 becomes 99.
		GameManager.userVirtualBalance = (int)(newVirtualBalance);
	}
	
	private void SetPremiumBalance(float newPremiumBalance) {
		GameManager.userPremiumBalance = (int)(newPremiumBalance);
	}
	
	private void SetUsername(string newUsername) {
		GameManager.username = newUsername;
	}
	
	private void SetXP(int newXP) {
		GameManager.yourXP = newXP;
	}
	
	private void SetLevel(int newLevel) {
		GameManager.yourLevel = newLevel;
	}
	
	// ---- Update ---- //
	// Called Every Frame If Script Is Enabled
	private void Update() {
	}
	
	private void OnGUI() {
		if (guiVisible) {
			GUI.skin = skin;
		}
	}
}
