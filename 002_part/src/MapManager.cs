/*
 * Start builds the map profiles and stores each one in a static dictionary keyed by map ID and in
 * a list kept in creation order. It then fills each profile's game modes and max player counts by
 * looking the profile up again. The Edit methods run the same create and lookup logic on a
 * separate pair of collections. Lookups log a message and return null for an unknown ID.
 * MapProfile is a plain data holder.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapManager : MonoBehaviour {
	
	/// <summary>
	/// These collections are static, so they outlive this component; a second Start begins the
	/// list anew while the dictionary entry is replaced.
	/// </summary>
	public static Dictionary<string, MapProfile> mapProfiles = new Dictionary<string, MapProfile>();
	public static List<MapProfile> mapProfileList = new List<MapProfile>();
	public static Dictionary<string, MapProfile> mapProfilesEdit = new Dictionary<string, MapProfile>();
	public static List<MapProfile> mapProfileListEdit = new List<MapProfile>();
	
	public Texture2D noImageSelectionIcon;
	public Texture2D theDocksSelectionIcon;
	public Texture2D hillValleySelectionIcon;
	public Texture2D infestedMountainsSelectionIcon;
	public Texture2D zombieIslandSelectionIcon;
	public Texture2D manorSelectionIcon;
	
	void Start() {
		// Start neither clears nor fills the Edit collections.
		mapProfileList.Clear();
		//Multiplayer Survial MMO Maps
		
		//Infested Mountains
		CreateMapProfile("10", "Zombie Mountains", "ZombieInfestedMountains", "Large", "ScaryNight", infestedMountainsSelectionIcon, 102);
		// This ID must match the one just passed to CreateMapProfile; otherwise the lookup returns
		// null and the Add call throws.
		GetMapProfile("10").availableGameModesList.Add(GameManager.GameModeTypes.SurvivalMMO);
		GetMapProfile("10").availableMaxPlayersList.Add(40);
		GetMapProfile("10").availableMaxPlayersList.Add(32);
		GetMapProfile("10").availableMaxPlayersList.Add(24);
		
		// The Docks (MapManagerCustom's profile): the default map and the map builder's map.
		CreateMapProfile("The Docks", "The Docks", "Dockyard", "Small", "TheDocks", theDocksSelectionIcon, 101);
		GetMapProfile("The Docks").availableGameModesList.Add(GameManager.GameModeTypes.TDM);
		GetMapProfile("The Docks").availableGameModesList.Add(GameManager.GameModeTypes.CTP);
		// Counts stay in insertion order, so this list reads 24, 32, 48, 8, 16 and is not sorted.
		GetMapProfile("The Docks").availableMaxPlayersList.Add(24);
		GetMapProfile("The Docks").availableMaxPlayersList.Add(32);
		GetMapProfile("The Docks").availableMaxPlayersList.Add(48);
		GetMapProfile("The Docks").availableMaxPlayersList.Add(8);
		GetMapProfile("The Docks").availableMaxPlayersList.Add(16);
	}
	
	void CreateMapProfile (string passedMapID, string passedMapName, string passedSceneName, string passedMapSize, string passedSongName, Texture2D passedMapSelectionIcon, int passedMapVersionNumber) 
	{
		MapProfile mapProfile = new MapProfile();
		mapProfile.mapID = passedMapID;
		mapProfile.mapVersionNumber = passedMapVersionNumber;
		mapProfile.mapName = passedMapName;
		mapProfile.sceneName = passedSceneName;
		mapProfile.mapSize = passedMapSize;
		mapProfile.songName = passedSongName;
		mapProfile.mapSelectionIcon = passedMapSelectionIcon;
		mapProfileList.Add(mapProfile);
		// Indexer assignment replaces an entry with the same ID instead of throwing, while the
		// list still gains a second profile.
		mapProfiles[passedMapID] = mapProfile;
	}
	
	public static MapProfile GetMapProfile (string passedMapID) 
	{
		// On a miss, callers that chain member access, as Start does, would fail, so the key must
		// exist first.
		if(!mapProfiles.ContainsKey(passedMapID)) {
			Debug.Log ("Error: The key '" + passedMapID + "' does not exit");
			return null;
		}
		return mapProfiles[passedMapID];		
	}
	
	void CreateMapProfileEdit (string passedMapID, string passedMapName, string passedSceneName, string passedMapSize, string passedSongName, Texture2D passedMapSelectionIcon, int passedMapVersionNumber) 
	{
		MapProfile mapProfile = new MapProfile();
		mapProfile.mapID = passedMapID;
		mapProfile.mapVersionNumber = passedMapVersionNumber;
		mapProfile.mapName = passedMapName;
		mapProfile.sceneName = passedSceneName;
		mapProfile.mapSize = passedMapSize;
		mapProfile.songName = passedSongName;
		mapProfile.mapSelectionIcon = passedMapSelectionIcon;
		mapProfileListEdit.Add(mapProfile);
		// The same replace-on-duplicate rule applies to the Edit dictionary, and the Edit list
		// also grows on each call.
		mapProfilesEdit[passedMapID] = mapProfile;
	}
	
	public static MapProfile GetMapProfileEdit (string passedMapID) 
	{
		if(!mapProfilesEdit.ContainsKey(passedMapID)) {
			Debug.Log ("Error: The key '" + passedMapID + "' does not exit");
			return null;
		}
		return mapProfilesEdit[passedMapID];		
	}
}

/// <summary>
/// Fields default to empty strings and empty lists, so a new profile never has null lists and can
/// take Add calls at once.
/// </summary>
public class MapProfile
{
	public string mapID = string.Empty;
	public int mapVersionNumber = 101;
	public string mapName = string.Empty;
	public string sceneName = string.Empty;
	public string mapSize = string.Empty;
	public string songName = string.Empty;
	public Texture2D mapSelectionIcon;
	public List<GameManager.GameModeTypes> availableGameModesList = new List<GameManager.GameModeTypes>();
	public List<int> availableMaxPlayersList = new List<int>();
}
