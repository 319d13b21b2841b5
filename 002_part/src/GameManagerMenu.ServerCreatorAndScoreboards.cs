/*
 * Draws the IMGUI window contents for two create-server flows, the end-of-round scoreboard and the
 * in-game deploy window. Each window function takes the window id, draws its controls in order and
 * ends with GUI.DragWindow. Screen changes are made by assigning displayScreenType. The create
 * flows share selectedMapProfileListID, selectedGameModeListID and selectedMaxPlayersListID with
 * the map pages that set them, then fill roomDataToSend and start a scene load. FinalScoreboard
 * and Deploy rebuild the team lists on every call and pass each list to ScoreboardList, which
 * reads viewingIsClanMemberList to decide whether names can be clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class GameManagerMenu : MonoBehaviour
{
	#region Server Creator Options
	/// <summary>
	/// Options page of the normal create flow; BACK returns to ServerCreatorMaps. The indices into
	/// the chosen map profile's mode and max-player lists persist across frames and wrap around at
	/// both ends.
	/// </summary>
	void ServerCreatorOptions(int id)
	{
		GobalTopButtonsNavigation();
		
		GUI.skin = createServerGuiSkin;
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("BACK", GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.ServerCreatorMaps;
		}
		GUILayout.Space(10);
		if (GUILayout.Button("CREATE NOW", GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight)))
		{
			// A non-premium build cannot create on the map with id "Zombie Island"; it goes to the
			// upgrade screen instead, and no room data is built and no scene is loaded.
			if (GameManager._thisVersionIsPremium == false && selectedMapID == "Zombie Island")
			{
				displayScreenType = DisplayScreenTypes.UpgradeToPremium;
			}
			else
			{
				// The chosen entries are read only at this point, so the values used are whatever
				// the arrows show when CREATE NOW is pressed.
				selectedGameMode = MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList[selectedGameModeListID];
				maxPlayersToSend = MapManager.mapProfileList[selectedMapProfileListID].availableMaxPlayersList[selectedMaxPlayersListID];
				
				// Clearing first keeps keys from an earlier create out of this one; every value is
				// stored as a string.
				roomDataToSend.Clear();
				// When viewingIsClanServer is set, the chosen max-players value is ignored and "8"
				// is sent instead.
				if (viewingIsClanServer)
				{
					roomDataToSend["MaxPlayers"] = "8";
				}
				else
				{
					roomDataToSend["MaxPlayers"] = maxPlayersToSend.ToString();
				}
				roomDataToSend["MapID"] = selectedMapID;
				roomDataToSend["MapVersionNumber"] = MapManager.mapProfileList[selectedMapProfileListID].mapVersionNumber.ToString();
				roomDataToSend["MapName"] = MapManager.mapProfileList[selectedMapProfileListID].mapName;
				roomDataToSend["ServerName"] = roomNameToSend;
				// The game mode is sent as its enum's integer value, not its name.
				roomDataToSend["GameMode"] = ((int)selectedGameMode).ToString();
				roomDataToSend["ServerCreator"] = string.Empty;
				roomDataToSend["CurrentPing"] = string.Empty;
				roomDataToSend["MaxPlayersPerRoom"] = "8";
				roomDataToSend["BelongsToCreatorsClan"] = belongsToCreatorsClan.ToString();
				roomDataToSend["BelongsToClanID"] = "YES";
				roomDataToSend["BelongsToClanName"] = "YES";
				roomDataToSend["BelongsToClanTag"] = "YES";


				// Before we create the actual scene we need to load it
				assetBundleSceneLoader.LoadScene(selectedSceneName, "SceneLoaded");
				
				// Set here so the scoreboards, which branch on currentGameMode, use the mode
				// picked on this page.
				GameManager.currentGameMode = selectedGameMode;
				
				loginTitleMessage = "Loading";
				// The load was started just above with "SceneLoaded" as its second argument; the
				// menu meanwhile shows the loading screen.
				displayScreenType = DisplayScreenTypes.LoadingMapProcessingScreen;
			}
		}
		GUILayout.EndHorizontal();	
		GUILayout.Label("Server Name:");
		
		GUI.SetNextControlName("serverNameInputField");
		// Input is capped at 14 characters. roomNameToSend is copied from the field on every call,
		// so it always holds the latest text.
		serverNameInputField = GUILayout.TextField(serverNameInputField,14);
		roomNameToSend = serverNameInputField;
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal(GUILayout.Width(270));
		// The toggle's content is checkOn or checkOff, chosen from its current value, so it draws
		// as a check box.
		belongsToCreatorsClan = GUILayout.Toggle(belongsToCreatorsClan, belongsToCreatorsClan ? checkOn : checkOff);
		GUILayout.BeginVertical();
		GUILayout.Label("Server Belongs to my Clan");
		GUILayout.Label("Moderators can Kick, Admins can Ban");
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal();
		// The mode arrows are drawn only when the map offers more than one mode; with a single
		// mode there is nothing to cycle.
		if (MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList.Count > 1)
		{
			if (GUILayout.Button("<", GUILayout.Width(80), GUILayout.Height(globalButtonHeight)))
			{
				selectedGameModeListID--;	
				// Wrap to the last entry: with three modes, pressing < at index 0 gives -1, which
				// becomes 2.
				if (selectedGameModeListID < 0) selectedGameModeListID = MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList.Count - 1;
			}
		}
		GUILayout.Space(15);
		GUILayout.BeginVertical();
		GUILayout.Label("Mode:");
		// The mode enum is cast to int and used as an index into GameModeStringTypes to get its
		// display text.
		GUILayout.Label(GameManager.GameModeStringTypes[(int)MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList[selectedGameModeListID]]);
		GUILayout.EndVertical();
		if (MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList.Count > 1)
		{		
			if (GUILayout.Button(">", GUILayout.Width(80), GUILayout.Height(globalButtonHeight)))
			{
				selectedGameModeListID++;	
				// Wrap to the first entry: with three modes, pressing > at index 2 gives 3, which
				// becomes 0.
				if (selectedGameModeListID > MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList.Count - 1) selectedGameModeListID = 0;
			}
		}
		GUILayout.EndHorizontal();
		
		GUILayout.Space(15);
		
		GUILayout.BeginHorizontal();
		// The max-player arrows are always drawn. With a one-entry list, both arrows wrap straight
		// back to index 0.
		if (GUILayout.Button("<", GUILayout.Width(80), GUILayout.Height(globalButtonHeight)))
		{
			selectedMaxPlayersListID--;	
			if (selectedMaxPlayersListID < 0) selectedMaxPlayersListID = MapManager.mapProfileList[selectedMapProfileListID].availableMaxPlayersList.Count - 1;
		}
		GUILayout.BeginVertical();
		GUILayout.Label("Max Players:");
		GUILayout.Label(MapManager.mapProfileList[selectedMapProfileListID].availableMaxPlayersList[selectedMaxPlayersListID].ToString());
		GUILayout.EndVertical();
		if (GUILayout.Button(">", GUILayout.Width(80), GUILayout.Height(globalButtonHeight)))
		{
			selectedMaxPlayersListID++;	
			if (selectedMaxPlayersListID > MapManager.mapProfileList[selectedMapProfileListID].availableMaxPlayersList.Count - 1) selectedMaxPlayersListID = 0;
		}		
		GUILayout.EndHorizontal();
		
		// Called last so the controls above get the mouse first; dragging anywhere else moves the
		// window.
		GUI.DragWindow();
	}
	#endregion

	#region My Server Creator Maps
	/// <summary>
	/// Map page of the own-map create flow. On every call it pins selectedMapProfileListID to 1, so
	/// this page always shows that one profile, and it sets viewingMyServer.
	/// </summary>
	void MyServerCreatorMaps(int id)
	{
		viewingMyServer = true;
		
		selectedMapProfileListID = 1;
		
		GobalTopButtonsNavigation();
		GUI.skin = createServerGuiSkin;
		
		GUILayout.BeginVertical();
		
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("BACK", GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.MyServerList;
		}
		GUILayout.Space(10);
		if (GUILayout.Button("NEXT", GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight)))
		{
			// NEXT copies the profile's map id, also into GameManager.mapNameToDownload, and its
			// scene name for the options page. It resets both list indices to 0 so they are in
			// range for this map's lists.
			selectedMapID = MapManager.mapProfileList[selectedMapProfileListID].mapID;
			GameManager.mapNameToDownload = MapManager.mapProfileList[selectedMapProfileListID].mapID;
			selectedSceneName = MapManager.mapProfileList[selectedMapProfileListID].sceneName;
			
			displayScreenType = DisplayScreenTypes.MyServerCreatorOptions;
			
			selectedGameModeListID = 0;
			selectedMaxPlayersListID = 0;
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		GUILayout.Label("Map: " + MapManager.mapProfileList[selectedMapProfileListID].mapID + " [ " + MapManager.mapProfileList[selectedMapProfileListID].mapSize + " ]");
		// Builds text such as "Modes: [ TDM ] [ CTP ] " from the enum names of every mode the map
		// offers.
		string availableModes = string.Empty;
		availableModes += "Modes: ";
		foreach (var s in MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList)
		{
			availableModes += "[ " + s.ToString() + " ] ";
		}
		GUILayout.Label(availableModes);
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();

		// Drawn at a fixed Rect outside the layout. The top is 320 - globalButtonHeight - 172,
		// which is 148 - globalButtonHeight, so a button height of 30 puts it at 118.
		GUI.DrawTexture(new Rect(5, 320 - globalButtonHeight - 12 - 10 - 150, 470, 185), MapManager.mapProfileList[selectedMapProfileListID].mapSelectionIcon);

		GUILayout.EndVertical();

		GUI.DragWindow();		
	}			
	#endregion
	#region My Server Creator Options
	/// <summary>
	/// Options page of the own-map flow, reached from MyServerCreatorMaps. It matches
	/// ServerCreatorOptions except that the mode arrows are always drawn, max players is never
	/// overridden for clan servers, the room data leaves out MapVersionNumber and MapName, and the
	/// scene load passes "EditorLoaded" instead of "SceneLoaded".
	/// </summary>
	void MyServerCreatorOptions(int id)
	{
		GobalTopButtonsNavigation();
		
		GUI.skin = createServerGuiSkin;
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("BACK", GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.MyServerCreatorMaps;
		}
		GUILayout.Space(10);
		if (GUILayout.Button("CREATE NOW", GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight)))
		{			
			if (GameManager._thisVersionIsPremium == false && selectedMapID == "Zombie Island")
			{
				displayScreenType = DisplayScreenTypes.UpgradeToPremium;
			}
			else
			{
				selectedGameMode = MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList[selectedGameModeListID];
				maxPlayersToSend = MapManager.mapProfileList[selectedMapProfileListID].availableMaxPlayersList[selectedMaxPlayersListID];
				
				roomDataToSend.Clear();
				roomDataToSend["MaxPlayers"] = maxPlayersToSend.ToString();
				roomDataToSend["MapID"] = selectedMapID;
				roomDataToSend["ServerName"] = roomNameToSend;
				roomDataToSend["GameMode"] = ((int)selectedGameMode).ToString();
				roomDataToSend["ServerCreator"] = string.Empty;
				roomDataToSend["CurrentPing"] = string.Empty;
				roomDataToSend["MaxPlayersPerRoom"] = "8";
				roomDataToSend["BelongsToCreatorsClan"] = belongsToCreatorsClan.ToString();
				roomDataToSend["BelongsToClanID"] = "YES";
				roomDataToSend["BelongsToClanName"] = "YES";
				roomDataToSend["BelongsToClanTag"] = "YES";
				
				
				// Before we create the actual scene we need to load it
				assetBundleSceneLoader.LoadScene(selectedSceneName, "EditorLoaded");	
				
				GameManager.currentGameMode = selectedGameMode;
				
				loginTitleMessage = "Loading";
				displayScreenType = DisplayScreenTypes.LoadingMapProcessingScreen;
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.Label("Server Name:");
		
		GUI.SetNextControlName("serverNameInputField");
		serverNameInputField = GUILayout.TextField(serverNameInputField,14);
		roomNameToSend = serverNameInputField;
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal(GUILayout.Width(270));
		belongsToCreatorsClan = GUILayout.Toggle(belongsToCreatorsClan, belongsToCreatorsClan ? checkOn : checkOff);
		GUILayout.BeginVertical();
		GUILayout.Label("Server Belongs to my Clan");
		GUILayout.Label("Moderators can Kick, Admins can Ban");
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal();
		// Unlike the other options page, these arrows are drawn even for a single mode, and both
		// then wrap back to index 0.
		if (GUILayout.Button("<", GUILayout.Width(80), GUILayout.Height(globalButtonHeight)))
		{
			selectedGameModeListID--;	
			if (selectedGameModeListID < 0) selectedGameModeListID = MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList.Count - 1;
		}
		GUILayout.Space(15);
		GUILayout.BeginVertical();
		GUILayout.Label("Mode:");
		GUILayout.Label(GameManager.GameModeStringTypes[(int)MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList[selectedGameModeListID]]);
		GUILayout.EndVertical();
		if (GUILayout.Button(">", GUILayout.Width(80), GUILayout.Height(globalButtonHeight)))
		{
			selectedGameModeListID++;	
			if (selectedGameModeListID > MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList.Count - 1) selectedGameModeListID = 0;
		}
		GUILayout.EndHorizontal();
		
		GUILayout.Space(15);
		
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("<", GUILayout.Width(80), GUILayout.Height(globalButtonHeight)))
		{
			selectedMaxPlayersListID--;	
			if (selectedMaxPlayersListID < 0) selectedMaxPlayersListID = MapManager.mapProfileList[selectedMapProfileListID].availableMaxPlayersList.Count - 1;
		}
		GUILayout.BeginVertical();
		GUILayout.Label("Max Players:");
		GUILayout.Label(MapManager.mapProfileList[selectedMapProfileListID].availableMaxPlayersList[selectedMaxPlayersListID].ToString());
		GUILayout.EndVertical();
		if (GUILayout.Button(">", GUILayout.Width(80), GUILayout.Height(globalButtonHeight)))
		{
			selectedMaxPlayersListID++;	
			if (selectedMaxPlayersListID > MapManager.mapProfileList[selectedMapProfileListID].availableMaxPlayersList.Count - 1) selectedMaxPlayersListID = 0;
		}		
		GUILayout.EndHorizontal();
		
		GUI.DragWindow();
	}		
	#endregion
	#region Final Scoreboard
	/// <summary>
	/// End-of-round window. It sets viewingIsClanMemberList so that ScoreboardList draws names as
	/// buttons that open profiles; Deploy clears the flag again.
	/// </summary>
	void FinalScoreboard(int id)
	{
		viewingIsClanMemberList = true;
		finalScoreboardPosition = GUILayout.BeginScrollView(finalScoreboardPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		GUILayout.BeginHorizontal();	
		GUILayout.BeginVertical();
		if (GUILayout.Button("READY FOR NEXT ROUND", GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight)))
		{
			// The click is only handed to gameManager; this window changes no screen state itself.
			gameManager.ReadyForNextRound();
		}

		// The team lists are emptied and rebuilt from GameManager.players on every call, so they
		// follow joins, leaves and team changes. Players not marked isInThisGame are skipped, and
		// any teamID other than 1 lands in the team 2 list.
		team1PlayersList.Clear();
		team2PlayersList.Clear();
		foreach (KeyValuePair<string, PlayerProfile> kvp in GameManager.players)
		{
			if (kvp.Value.teamID == 1 && kvp.Value.isInThisGame)
			{
				team1PlayersList.Add(kvp.Value);
			}
			else
			{
				if (kvp.Value.isInThisGame)
				{
					team2PlayersList.Add(kvp.Value);
				}
			}
		}
		// Only the team 1 list is ordered, most kills first; team 2 keeps the enumeration order of
		// GameManager.players.
		team1PlayersList.Sort(SortByKills);
	
		GUILayout.BeginHorizontal();
		// TDM and CTP show both columns with the local player's team on the left. Every other mode
		// shows only the team 1 list.
		if (GameManager.currentGameMode == GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP)
		{
			if (GameManager.myTeamID == 1)
			{
				ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
				ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);			
			}
			else
			{
				ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);							
				ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
			}

		}
		else
		{	
			ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
		}
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		
		GUI.DragWindow();
	}
	#endregion
	#region Deploy
	/// <summary>
	/// In-game window. It clears viewingIsClanMemberList so scoreboard names are plain labels, and
	/// it offers deploy or resume, shortcuts to options and chat, and the same team scoreboard as
	/// FinalScoreboard.
	/// </summary>
	void Deploy(int id)
	{
		GobalTopButtonsNavigation();
		
		viewingIsClanMemberList = false;
		
		deployListPosition = GUILayout.BeginScrollView(deployListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));	
		GUILayout.BeginHorizontal();
		if (gameManager.playerIsAlive == false)
		{
			string deployMessage = string.Empty;
			if (GameManager.allowedToSpawn)
			{
				deployMessage = "DEPLOY NOW";
			}
			else
			{
				// The countdown rounds up: spawnTimeLeft 2.4 casts to 2, plus 1 shows 3, and 0.3
				// still shows 1.
				deployMessage = "DEPLOY IN " + ((int)GameManager.spawnTimeLeft + 1).ToString() + " SECONDS";
			}
			// Button is evaluated first, so it is drawn in both states, but a click acts only when
			// allowedToSpawn is true.
			if (GUILayout.Button(deployMessage, GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight)) && GameManager.allowedToSpawn)
			{	
				// Editor servers use the EditorCamera vehicle type and all others a Soldier. The
				// type is set through SendMessage before SpawnPlayer is sent to the
				// GlobalPlayerHealth object.
				if (GameManager.isEditorServer)
				{
					gameManager.SendMessage("SetVehicleType", VehicleManager.VehicleTypes.EditorCamera);
				}
				else
				{					
					gameManager.SendMessage("SetVehicleType", VehicleManager.VehicleTypes.Soldier);
				}
				GameObject go = GameObject.Find("GlobalPlayerHealth");
				go.SendMessage("SpawnPlayer");							
				// Deploy and resume close the menu in the same way: they clear the screen type,
				// drop the final-scoreboard flag and call deActivateMenu.
				displayScreenType = DisplayScreenTypes.None;
				gameManager.showingFinalScoreboard = false;
				gameManager.deActivateMenu();
			}
		}
		else
		{
			if (GUILayout.Button("RESUME", GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight)))
			{
				displayScreenType = DisplayScreenTypes.None;
				gameManager.showingFinalScoreboard = false;
				gameManager.deActivateMenu();
			}
		}
		GUILayout.EndHorizontal();		
		GUILayout.BeginHorizontal();
		// Both buttons in this row take their width from globalButtonWidth_2 through
		// globalButtonWidth_assigned.
		globalButtonWidth_assigned = globalButtonWidth_2;
		if (GUILayout.Button("GRAPHICS OPTIONS", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.Options;				
		}
		GUILayout.Space(5);
		if (GUILayout.Button("ENTER CHATROOM", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
		{
			displayScreenType = DisplayScreenTypes.ChatroomScreen;
		}
		GUILayout.EndHorizontal();
		// Full screen is offered only for the two web-player build targets.
		if (GameManager._currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate ||
			GameManager._currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerOther)
		{
			if (GUILayout.Button("ENTER FULL SCREEN", GUILayout.Width(470), GUILayout.Height(globalButtonHeight)))
			{
				Screen.fullScreen = true;
			}
		}	
		// Because of &&, the button is drawn, and can be clicked, only when userid equals
		// "serveradmin".
		if (GameManager.userid == "serveradmin" && GUILayout.Button("SHUTDOWN SERVER", GUILayout.Width(470), GUILayout.Height(globalButtonHeight)))
		{
			GameManager.thisInstance.ShutdownServer();
		}
		
		if (GameManager.isEditorServer)
		{
			GUILayout.BeginHorizontal();
			// Only the server creator sees CHANGE, which requests the opposite of the current
			// allowEveryoneToEdit value. The label below shows the value as it stands now.
			if (GameManager.gameServerCreator == GameManager.yourPlayerID)
			{
				if (GUILayout.Button("CHANGE", GUILayout.Width(100), GUILayout.Height(globalButtonHeight)))
				{
					GameManager.thisInstance.RequestUpdateAllowEveryoneToEdit(!GameManager.allowEveryoneToEdit);
				}
				GUILayout.Space(5);
			}
			if (GameManager.allowEveryoneToEdit)	GUILayout.Label("All Users are allowed to Edit this Map.");
			else	GUILayout.Label("Only The Map Owner is allowed to Edit this Map.");
			GUILayout.EndHorizontal();
		}


		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		// Same team split and ordering as in FinalScoreboard, recomputed on every call.
		team1PlayersList.Clear();
		team2PlayersList.Clear();

		foreach(KeyValuePair<string, PlayerProfile> kvp in GameManager.players)
		{
			if (kvp.Value.teamID == 1 && kvp.Value.isInThisGame)
			{
				team1PlayersList.Add(kvp.Value);
			}
			else
			{
				if (kvp.Value.isInThisGame)
				{
					team2PlayersList.Add(kvp.Value);
				}
			}
		}
		team1PlayersList.Sort(SortByKills);
		
		GUILayout.BeginHorizontal();
		if (GameManager.currentGameMode == GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP)
		{
			if (GameManager.myTeamID == 1)
			{
				ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
				ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);			
			}
			else
			{
				ScoreboardList(team2PlayersList, team2TitleMessage, 2, GameManager.myTeamID);							
				ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
			}

		}
		else
		{	
			ScoreboardList(team1PlayersList, team1TitleMessage, 1, GameManager.myTeamID);
		}
		GUILayout.EndHorizontal();

		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		
		GUI.DragWindow();
	}	
	#endregion
	#region Scoreboard
	/// <summary>
	/// One team column of the scoreboards: the title with the player count (green for the local
	/// player's team, red for the other), then a row per player with kills / deaths and score. Only on
	/// the final scoreboard (viewingIsClanMemberList) does a name open that player's profile.
	/// </summary>
	void ScoreboardList(List<PlayerProfile> passedPlayersList, string passedTeamTitle, int passedTeamID, int passedMyTeamID)
	{
		// Each column is a 230-wide box, so two of them sit side by side under the 470-wide
		// buttons.
		GUILayout.BeginVertical("box", GUILayout.Width(230));
		// Green is chosen by comparing this column's team id with the local team id, so the single
		// column shown in other modes is green only when myTeamID is 1.
		ColoredLabel(passedTeamTitle + " ( " + passedPlayersList.Count + " )", 220, passedTeamID == passedMyTeamID ? ColorsCustom.greenBright : ColorsCustom.redBright);
		// listCounter is a field reset for each column, so numbering starts at 1 in each team.
		listCounter = 0;
		foreach (PlayerProfile player in passedPlayersList)
		{
			listCounter++;
			// The shown name is playerName with every "simple" and "kong" substring removed. A
			// click sends player.playerID, not this text.
			tempPlayerID = player.playerName.Replace("simple", string.Empty).Replace("kong", string.Empty);
			GUILayout.BeginHorizontal();
			if (viewingIsClanMemberList)
			{
				if (GUILayout.Button(listCounter + ": " + tempPlayerID, GUILayout.Width(120), GUILayout.Height(globalButtonHeight)))
				{
					loginTitleMessage = "Processing Player Profile Request";
					GameManager.showProfiles = false;
					// A click stores the clicked player's id, asks GameManager for that player's
					// extended profile and switches to the NetPlayerProfile screen.
					// loginTitleMessage is set for the wait.
					netPlayerProfileID = player.playerID;
					GameManager.thisInstance.RequestExtendedPlayerProfile(player.playerID);
					displayScreenType = DisplayScreenTypes.NetPlayerProfile;
				}
			}
			else
			{
				GUILayout.Label(listCounter + ": " + tempPlayerID, GUILayout.Width(120));
			}
			GUILayout.Label(player.kills + " / " + player.deaths, GUILayout.Width(50));
			GUILayout.Label(player.score.ToString(), GUILayout.Width(40));
			GUILayout.EndHorizontal();
		}
		GUILayout.EndVertical();
	}

	/// <summary>
	/// Most kills first.
	/// </summary>
	static int SortByKills(PlayerProfile a, PlayerProfile b)
	{
		// The arguments are compared in reverse for descending order: a with 3 kills and b with 7
		// gives 7.CompareTo(3) = 1, so a sorts after b. Equal kills return 0, and List.Sort is not
		// stable, so the order of tied players is not fixed.
		return b.kills.CompareTo(a.kills);
	}
	#endregion
}
