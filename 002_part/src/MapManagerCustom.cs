/*
 * Builds the catalogue of playable maps at Start. Each CreateMapProfile call makes a MapProfile
 * with a display name, scene, size, song and icon. GetMapProfile then fetches it by display name
 * so game modes can be appended. Profiles live in static collections, so every screen shares them:
 * a list for ordered display and a dictionary for lookup. A separate list and dictionary hold
 * profiles made by CreateMapProfileEdit for the edit screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapManagerCustom : MonoBehaviour
{
    /// <summary>
    /// Keyed by the display name passed as passedMapName, not by the scene name.
    /// </summary>
    public static Dictionary<string, MapProfile> mapProfiles = new Dictionary<string, MapProfile>();
    public static List<MapProfile> mapProfileList = new List<MapProfile>();

    public static Dictionary<string, MapProfile> mapProfilesEdit = new Dictionary<string, MapProfile>();
    public static List<MapProfile> mapProfileListEdit = new List<MapProfile>();

    public Texture2D noImageSelectionIcon;
    public Texture2D theDocksSelectionIcon;
    public Texture2D hillValleySelectionIcon;
    public Texture2D infestedMountainsSelectionIcon;

    void Start()
    {
        // The list is static: a second Start (the scene loaded again) begins it anew.
        mapProfileList.Clear();

        // Creation order sets list order: the mountains map is index 0, The Docks 1, Hill Valley
        // 2.
        CreateMapProfile("Zombie Infested Mountains", 
            "ZombieInfestedMountains",
            "Large",
            "ScaryNight",
            infestedMountainsSelectionIcon);
        // Lookup goes by display name, so this string must match the one passed to
        // CreateMapProfile exactly.
        GetMapProfile("Zombie Infested Mountains").availableGameModesList.Add(GameManager.GameModeTypes.SurvivalMMO);
        GetMapProfile("Zombie Infested Mountains").availableGameModesList.Add(GameManager.GameModeTypes.TDM);
        GetMapProfile("Zombie Infested Mountains").availableGameModesList.Add(GameManager.GameModeTypes.CTP);

        CreateMapProfile("The Docks", 
            "Dockyard",
            "Small",
            "TheDocks",
            theDocksSelectionIcon);
        GetMapProfile("The Docks").availableGameModesList.Add(GameManager.GameModeTypes.TDM);
        GetMapProfile("The Docks").availableGameModesList.Add(GameManager.GameModeTypes.CTP);

		  CreateMapProfile("Hill Valley",
						  "HillValley",
						  "Medium",
						  "NightStalker",
						  hillValleySelectionIcon);
		  GetMapProfile("Hill Valley").availableGameModesList.Add(GameManager.GameModeTypes.CTP);
	}

    /// <summary>
    /// used by Map Select screen
    /// </summary>
    void CreateMapProfile(string passedMapName, string passedSceneName, string passedMapSize, string passedSongName, Texture2D passedMapSelectionIcon) { 
        MapProfile mapProfile = new MapProfile();
        mapProfile.mapID = passedMapName;
        mapProfile.sceneName = passedSceneName;
        mapProfile.mapSize = passedMapSize;
        mapProfile.songName = passedSongName;
        mapProfile.mapSelectionIcon = passedMapSelectionIcon;

        // Every profile gets the same five player caps in this order, so index 0 is 24 and index 3
        // is 8; nothing sorts them.
        mapProfile.availableMaxPlayersList.Add(24);
        mapProfile.availableMaxPlayersList.Add(32);
        mapProfile.availableMaxPlayersList.Add(48);
        mapProfile.availableMaxPlayersList.Add(8);
        mapProfile.availableMaxPlayersList.Add(16);


        mapProfileList.Add(mapProfile);        
        // Indexer assignment replaces an existing key instead of throwing, so a second Start
        // overwrites dictionary entries while the cleared list is refilled.
        mapProfiles[passedMapName] = mapProfile;
    }
    /// <summary>
    /// used by Map Select screen
    /// </summary>
    public static MapProfile GetMapProfile(string passedMapName)
    {
        // A missing key is logged, and then the indexer below throws KeyNotFoundException, so
        // callers never get null.
        if (!mapProfiles.ContainsKey(passedMapName)) { Debug.Log("Error: The key '" + passedMapName + "' does not exit"); }
        return mapProfiles[passedMapName];

    }


    /// <summary>
    /// used by Map Edit screen
    /// </summary>
    void CreateMapProfileEdit(string passedMapName, string passedSceneName, string passedMapSize, string passedSongName, Texture2D passedMapSelectionIcon)
    {
        MapProfile mapProfile = new MapProfile();
        mapProfile.mapID = passedMapName;
        mapProfile.sceneName = passedSceneName;
        mapProfile.mapSize = passedMapSize;
        mapProfile.songName = passedSongName;
        mapProfile.mapSelectionIcon = passedMapSelectionIcon;

        mapProfile.availableMaxPlayersList.Add(24);
        mapProfile.availableMaxPlayersList.Add(32);
        mapProfile.availableMaxPlayersList.Add(48);
        mapProfile.availableMaxPlayersList.Add(8);
        mapProfile.availableMaxPlayersList.Add(16);


        mapProfileListEdit.Add(mapProfile);
        // Same overwrite rule as the select-screen dictionary; nothing here clears the edit list,
        // so repeated calls keep appending to it.
        mapProfilesEdit[passedMapName] = mapProfile;
    }
    /// <summary>
    /// used by Map Edit screen
    /// </summary>
    public static MapProfile GetMapProfileEdit(string passedMapName)
    {
        // Like GetMapProfile, this logs and then throws on a missing key.
        if (!mapProfilesEdit.ContainsKey(passedMapName)) { Debug.Log("Error: The key '" + passedMapName + "' does not exit"); }
        return mapProfilesEdit[passedMapName];

    }

   
}
