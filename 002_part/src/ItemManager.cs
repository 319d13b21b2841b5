/*
 * Builds a static name-to-prefab lookup from the inspector array in Awake, keeping the first entry
 * for a duplicate name. GetItem returns null before any Awake or for an unknown name.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour {
	public GameObject[] items;
	static Dictionary<string, GameObject> _items;
	
	public static ItemManager thisInstance;

	void Awake () {
		_items = new Dictionary<string, GameObject>();
		for (int i = 0; i < items.Length; i++) {
			if (!_items.ContainsKey(items[i].name)) {
				_items.Add(items[i].name, items[i]);
			}
			
		}
		thisInstance = this;
		
	}
	void OnDestroy () {
		// Only the instance reference is cleared; the static dictionary keeps its entries.
		thisInstance = null;
	}
	public static GameObject GetItem(string name) 
	{
		if (_items == null) {
			return null;
		}
		if (!_items.ContainsKey(name)) {
			return null;
		}
		return _items[name];
	}
	
	public static void PlaySound (string passedName, float passedVolume) 
	{
	}
}
