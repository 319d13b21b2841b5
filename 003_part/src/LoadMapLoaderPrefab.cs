using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this component has no effect at runtime.
/// </summary>
public class LoadMapLoaderPrefab : MonoBehaviour {
	
	// ---- Start ---- //	
	// Called When Script Becomes Enabled And Active
	private void Start() {
	}
	
	// ---- Update ---- //
	// Called Every Frame If Script Is Enabled
	private void Update() {
	}
}
