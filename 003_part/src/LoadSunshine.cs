using UnityEngine;

public class LoadSunshine : MonoBehaviour {
	public GameObject prefabToLoad;
	private bool isLoaded = false;
	private GameObject loadedPrefab;
	
	// ---- Start ---- //	
	// Called When Script Becomes Enabled And Active
	private void Start() {
	}
	
	// ---- LoadPrefab ---- //
	// Called To Load Prefab
	public void LoadPrefab() {
		// Each call toggles. The first call instantiates the prefab under this object, and the
		// next call destroys it.
		if (!isLoaded) {
			if (prefabToLoad != null) {
				loadedPrefab = Instantiate(prefabToLoad) as GameObject;
				loadedPrefab.transform.parent = gameObject.transform;
			}
			// The flag flips even when no prefab is set, so the following call takes the destroy
			// branch.
			isLoaded = true;
		} else {
			Destroy(loadedPrefab);
			isLoaded = false;
		}
	}
}
