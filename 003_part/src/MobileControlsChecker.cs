using UnityEngine;

public class MobileControlsChecker : MonoBehaviour {
	
	// ---- Start ---- //	
	// Called On Script Start
	private void Start() {
	}
}
