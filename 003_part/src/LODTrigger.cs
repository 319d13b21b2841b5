/*
 * Forwards trigger entry and exit to an LODController on the other collider. It calls the method
 * named by methodToCall with true on entry and false on exit.
 */
using UnityEngine;

public class LODTrigger : MonoBehaviour {
	public string methodToCall;
	private LODController tempLODController;

	private void OnTriggerEnter(Collider otherCollider) {
		// Only the two names tested here do anything; any other value, or a collider without an
		// LODController, is ignored.
		if (methodToCall == "TriggerVisibility") {
			tempLODController = otherCollider.GetComponent<LODController>();
			if (tempLODController != null) {
				tempLODController.TriggerVisibility(true);
			}
		} else if (methodToCall == "TriggerInsideDetailObjects") {
			tempLODController = otherCollider.GetComponent<LODController>();
			if (tempLODController != null) {
				tempLODController.TriggerInsideDetailObjects(true);
			}
		}
	}
	
	private void OnTriggerExit(Collider otherCollider) {
		if (methodToCall == "TriggerVisibility") {
			tempLODController = otherCollider.GetComponent<LODController>();
			if (tempLODController != null) {
				tempLODController.TriggerVisibility(false);
			}
		} else if (methodToCall == "TriggerInsideDetailObjects") {
			tempLODController = otherCollider.GetComponent<LODController>();
			if (tempLODController != null) {
				tempLODController.TriggerInsideDetailObjects(false);
			}
		}
	}
}
