using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Looks up NPC prefabs by their exact, case-sensitive name. When two prefabs share a name, the
/// first in the array wins.
/// </summary>
public class NPCManager : MonoBehaviour {
	
	//npc prefab array
	public GameObject[] npcPrefabs;
	
	//dictionary to store npc prefab names/references
	static Dictionary<string, GameObject> _npcPrefabs;
	
	public static NPCManager thisInstance;
	
	
	// Awake function
	void Awake(){
		//initialize the dictionary
		_npcPrefabs = new Dictionary<string, GameObject>();
		
		//add prefabs to the dictionary (i.e. NPC list)
		for(int i = 0; i < npcPrefabs.Length; i++){
			//check if prefab exists in the list
			if(!_npcPrefabs.ContainsKey(npcPrefabs[i].name)){
				//store the npc's name and a reference to the prefab
				_npcPrefabs.Add(npcPrefabs[i].name, npcPrefabs[i]);
			}
		}
		
		thisInstance = this;
	}
	
	void OnDestroy(){
		thisInstance = null;
	}
	
	/// <summary>
	/// Returns null if no manager has woken yet or the name is unknown. Each Awake replaces the
	/// static table with that manager's list.
	/// </summary>
	static public GameObject GetNPC(string name){
		if(_npcPrefabs == null){
			return null;
		}

		if(!_npcPrefabs.ContainsKey(name)){
			return null;
		}else{
			return _npcPrefabs[name];
		}
	}
}
