using UnityEngine;

public class TriggerManager : MonoBehaviour {
	public SphereCollider triggerVisibility;
	public SphereCollider triggerLOD;
	public SphereCollider triggerOutsideDetailObjects;
	public SphereCollider triggerInsideDetailObjects;
	public SphereCollider triggerDoors;
		
	private void Awake() {
		// Subscribes before the first direct call, so later draw distance changes also resize the
		// trigger.
		QualityManager.UpdateCameraDrawDistanceEvent += UpdateTriggerDistances;
		UpdateTriggerDistances(QualityManager.cameraDrawDistanceSelectedID);
	}
	
	// the event is static: destroyed triggers must not get it after a scene change
	private void OnDestroy() {
		QualityManager.UpdateCameraDrawDistanceEvent -= UpdateTriggerDistances;
	}
	
	// ---- UpdateTriggerDistances ---- //
	// Called By QualityManager Event To Update Trigger Distances
	private void UpdateTriggerDistances(int passedInt) {
		triggerVisibility.radius = 276;
		triggerLOD.radius = 256;
		// Grows by 40 units per draw distance step: ID 0 gives 40, ID 2 gives 120.
		triggerInsideDetailObjects.radius = 40 + (passedInt * 40);
	}
}
