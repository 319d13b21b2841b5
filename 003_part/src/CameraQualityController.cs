/*
 * Keeps this camera in step with the quality choices held in QualityManager. Awake subscribes both
 * handlers to QualityManager's static events, and OnEnable applies the current selections at once.
 * OnDestroy unsubscribes them, so the static events keep no handler of a destroyed component.
 */
using UnityEngine;

public partial class CameraQualityController : MonoBehaviour {
	private int cachedGameQuality;
	private bool cachedAllowEffectBloom = false;
	private bool cachedAllowEffectGlare = false;
	private bool cachedAllowEffectColorCorrection = false;
	private bool cachedAllowEffectAntiAlias = false;
	
	private MonoBehaviour colorCorrectionCurves;
	
	private float updateFrequency = 1; // Multiplied By Seconds To Check Property Updates; 1 = 1 Second | 0.5 = 0.5 Seconds
	private float lastTime = -1f;
	
	private void Awake() {
		QualityManager.UpdateLightQualityEvent += UpdateLightQuality;
		QualityManager.UpdateCameraDrawDistanceEvent += UpdateCameraDrawDistance;
	}
	
	// ---- OnEnable ---- //	
	// Called When Script Becomes Enabled And Active
	private void OnEnable() {
		UpdateLightQuality(QualityManager.lightingQualitySelectedID);
		UpdateCameraDrawDistance(QualityManager.cameraDrawDistanceSelectedID);
	}
	
	// ---- OnDestroy ---- //	
	// Called When Script Is Destroyed
	private void OnDestroy() {
		QualityManager.UpdateLightQualityEvent -= UpdateLightQuality;
		QualityManager.UpdateCameraDrawDistanceEvent -= UpdateCameraDrawDistance;
	}
	
	private void UpdateBloom() {
		
	}
	
	private void UpdateGlare() {
		
	}
	
	private void UpdateColorCorrection() {
		
	}
	
	private void UpdateAntiAlias() {
		
	}
	
	private void UpdateLightQuality(int passedInt) {
	}
	
	private void UpdateCameraDrawDistance(int passedInt) {
		// The passed draw distance ID is not read here; each call sets the far clip plane to 4000
		// units.
		camera.farClipPlane = 4000;
	}
}
