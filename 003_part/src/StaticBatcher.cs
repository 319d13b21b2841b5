/*
 * Gathers every object tagged Building or Terrain, with all of its descendants, and static-batches
 * them under this object in Start, then unloads unused assets.
 */
using UnityEngine;
using System.Collections.Generic;

public class StaticBatcher : MonoBehaviour {
	private List<GameObject> gameObjectsToBatch = new List<GameObject>(10);
	
	// ---- Start ---- //	
	// Called On Script Start
	private void Start() {
		AddGameObjectsByTag("Building");
		AddGameObjectsByTag("Terrain");
				
		StaticBatchingUtility.Combine(gameObjectsToBatch.ToArray(), gameObject);
		
		// Unload All Unused Assets
		Resources.UnloadUnusedAssets();
	}
	
	private void AddGameObjectsByTag(string passedTag){
		GameObject[] taggedGameObject = GameObject.FindGameObjectsWithTag(passedTag);
		
		if (taggedGameObject.Length > 0) {
			for (int i = 0; i < taggedGameObject.Length; i++) {
				AddChildrenToList(taggedGameObject[i]);
			}
		}
	}
	
	/// <summary>
	/// Recursive depth-first walk. A tagged object nested under another tagged object is added once
	/// for each.
	/// </summary>
	private void AddChildrenToList(GameObject passedGameObject){
		gameObjectsToBatch.Add(passedGameObject);
		if (passedGameObject.transform.childCount > 0) {
			for (int i = 0; i < passedGameObject.transform.childCount; i++) {
				AddChildrenToList(passedGameObject.transform.GetChild(i).gameObject);
			}
		}
	}
}
