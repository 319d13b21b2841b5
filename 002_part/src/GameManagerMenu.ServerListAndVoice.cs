using UnityEngine;
using System;
using System.Collections.Generic;
using PlayerIOClient;
using Ionic.Zlib;
#if UNITY_IPHONE && UNITY_3_4
using FridaIO;
#endif

public partial class GameManagerMenu : MonoBehaviour {
	
	private void ServerList(int id ){
		GobalTopButtonsNavigation();
		
		viewingIsClanServer = false;
		
		serverListPosition = GUILayout.BeginScrollView(serverListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		GUILayout.BeginVertical();
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button("REFRESH",GUILayout.Width(globalButtonWidth_3), GUILayout.Height(globalActionButtonHeight))){
				gameManager.ListRooms();
			}
			GUILayout.Space(10);
			if(GUILayout.Button("FILTERS",GUILayout.Width(globalButtonWidth_3), GUILayout.Height(globalActionButtonHeight))){
				showFilters = !showFilters;
			}
			GUILayout.Space(10);
			if(GUILayout.Button("CREATE SERVER",GUILayout.Width(globalButtonWidth_3), GUILayout.Height(globalActionButtonHeight))){
				displayScreenType = DisplayScreenTypes.ServerCreatorMaps;
			}
			GUILayout.EndHorizontal();
			if(showFilters){
				GUILayout.BeginHorizontal();
				int displayCounter = 0;
				for(int t = 0; t < GameManager.gameModeDisplayTypes.Length; t++){
					if(!GameManager.gameModeIsHiddenTypes[t]){
						if(displayCounter%2 == 0){
							GUILayout.EndHorizontal();
							GUILayout.Space(5);
							GUILayout.BeginHorizontal();
						}
						GameManager.gameModeDisplayTypes[t] = GUILayout.Toggle(GameManager.gameModeDisplayTypes[t], GameManager.gameModeDisplayTypes[t] ? checkOn : checkOff);
						if(!GameManager.gameModeAvailableTypes[t]){
							GUI.contentColor = ColorsCustom.redBright;
						}
						GUILayout.Label(GameManager.GameModeStringTypes[t], GUILayout.Width(globalButtonWidth_2));
						GUI.contentColor = Color.white;
						displayCounter++;
					}
				}
				GUILayout.EndHorizontal();
				GUI.contentColor = ColorsCustom.redBright;
				GUILayout.Label("Modes listed in Red are coming soon.");
				GUI.contentColor = Color.white;
			}
	
		GUILayout.Label(roomLength.ToString() + " Servers - " + playersLength.ToString() + " Players - " + loginTitleMessage);
		playersLength = 0;
		if(roomInfoList != null){
			foreach (RoomInfo roomItem in roomInfoList){
				if(roomItem.RoomData.ContainsKey("GameMode"))if(GameManager.gameModeDisplayTypes[int.Parse(roomItem.RoomData["GameMode"])]){
					
					float roomMapVersion = 1.01f;
					int roomMapVersionInt = 100;
					if(roomItem.RoomData.ContainsKey("MapVersionNumber")){
						int.TryParse(roomItem.RoomData["MapVersionNumber"], out roomMapVersionInt);
						roomMapVersion = roomMapVersionInt*.01f;
					}
					
					int ACTUALCURRENTPLAYERS = 0;
					if(roomItem.RoomData.ContainsKey("CurrentPlayers")){
						int.TryParse(roomItem.RoomData["CurrentPlayers"], out ACTUALCURRENTPLAYERS);
					} else {
						ACTUALCURRENTPLAYERS = roomItem.OnlineUsers;
					}
					if(roomItem.RoomData.ContainsKey("MaxPlayers")){
						GUILayout.BeginHorizontal("box");
						if((ACTUALCURRENTPLAYERS >= int.Parse(roomItem.RoomData["MaxPlayers"]) || roomItem.OnlineUsers == 45) && Application.platform != RuntimePlatform.OSXEditor){
							GUILayout.Label("Full Game", GUILayout.Width(70));
						} else {
							//Need to check if there is a Map in MapManager with this ID.
							if(MapManager.GetMapProfile(roomItem.RoomData["MapID"]) == null){
								//Map Doesn't Exist Locally Yet!
								if(GUILayout.Button("UPDATE", GUILayout.Width(70), GUILayout.Height(globalButtonHeight))){
									Application.OpenURL(gameManager.updateLink);
								}
							} else if(MapManager.GetMapProfile(roomItem.RoomData["MapID"]).mapVersionNumber > roomMapVersionInt){
								//Room is Outdated
								GUILayout.Label("Old Map", GUILayout.Width(70));
							} else if(MapManager.GetMapProfile(roomItem.RoomData["MapID"]).mapVersionNumber < roomMapVersionInt){
								//Update your Version of the Map FIRST
								if(GUILayout.Button("UPDATE", GUILayout.Width(70), GUILayout.Height(globalButtonHeight))){
									Application.OpenURL(gameManager.updateLink);
								}
							} else {
								if(GUILayout.Button("JOIN", GUILayout.Width(70), GUILayout.Height(globalButtonHeight))){
									assetBundleSceneLoader.LoadScene(MapManager.GetMapProfile(roomItem.RoomData["MapID"]).sceneName, "SceneLoaded");
									GameManager.mapNameToDownload = MapManager.GetMapProfile(roomItem.RoomData["MapID"]).mapID;
									gameManager.roomNameToJoin = roomItem.Id;
									GameManager.currentGameMode = (GameManager.GameModeTypes)int.Parse(roomItem.RoomData["GameMode"]);
									
									loginTitleMessage = "Loading";
									displayScreenType = DisplayScreenTypes.LoadingMapProcessingScreen;
								}
							}
						}
						GUILayout.BeginVertical();
						GUILayout.Space(4);
						GUILayout.BeginHorizontal();
						playersLength += ACTUALCURRENTPLAYERS;
						if(roomItem.OnlineUsers == 45){
							GameInfoLabel(roomItem.RoomData["MaxPlayers"] + " / " + roomItem.RoomData["MaxPlayers"], 65, (GameManager.GameModeTypes)int.Parse(roomItem.RoomData["GameMode"]));
						} else {
							GameInfoLabel(ACTUALCURRENTPLAYERS.ToString() + " / " + roomItem.RoomData["MaxPlayers"], 65, (GameManager.GameModeTypes)int.Parse(roomItem.RoomData["GameMode"]));
						}
						
						if(roomItem.RoomData["ServerName"] != string.Empty){
							GameInfoLabel(roomItem.RoomData["ServerName"], 145, (GameManager.GameModeTypes)int.Parse(roomItem.RoomData["GameMode"]));
						} else {
							GameInfoLabel(""+roomItem.Id, 145, (GameManager.GameModeTypes)int.Parse(roomItem.RoomData["GameMode"]));
						}
						GameInfoLabel(GameManager.GameModeStringTypes[int.Parse(roomItem.RoomData["GameMode"])], 160, (GameManager.GameModeTypes)int.Parse(roomItem.RoomData["GameMode"]));
						GUILayout.EndHorizontal();
						
						GUILayout.BeginHorizontal();
						if(roomItem.RoomData["CurrentPing"] != null && roomItem.RoomData["CurrentPing"] != string.Empty){
							GameInfoLabel("Ping: " + roomItem.RoomData["CurrentPing"], 65,GameManager.GameModeTypes.NONE);
						} else {
							GameInfoLabel("", 65,GameManager.GameModeTypes.NONE);
						}
						
						bool SKIPSERVERCREATOR = false;
						if(roomItem.RoomData.ContainsKey("BelongsToCreatorsClan") && roomItem.RoomData["BelongsToCreatorsClan"] == "True"){
							GameInfoLabel(roomItem.RoomData["BelongsToClanTag"] + " " + roomItem.RoomData["BelongsToClanName"], 145,GameManager.GameModeTypes.NONE);
							SKIPSERVERCREATOR = true;
						}
						if(SKIPSERVERCREATOR == false){
							if(roomItem.RoomData["ServerCreator"] != null && roomItem.RoomData["ServerCreator"] != string.Empty){
								tempPlayerID = roomItem.RoomData["ServerCreator"];
								tempPlayerID = tempPlayerID.Replace("simple", "");
								tempPlayerID = tempPlayerID.Replace("kong", "");
								GameInfoLabel(tempPlayerID, 145,GameManager.GameModeTypes.NONE);
							} else {
								GameInfoLabel("", 145,GameManager.GameModeTypes.NONE);
							}
						}
						
						GameInfoLabel(roomItem.RoomData["MapName"] + " v" + roomMapVersion, 160,GameManager.GameModeTypes.NONE);
						GUILayout.EndHorizontal();
						GUILayout.EndVertical();
						
						
						
						GUILayout.EndHorizontal();
						GUILayout.Space(globalButtonSpacer);
					}
					
					
				}
			}
			roomLength = roomInfoList.Count;
		}
		GUILayout.EndVertical();
		
		GUILayout.EndScrollView();
		
		GUI.DragWindow();
	}
	
	
	private void VoiceMenu(int id ){
		GobalTopButtonsNavigation();
		voiceMenuListPosition = GUILayout.BeginScrollView(voiceMenuListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		
		 
		GUILayout.BeginHorizontal();
		if(GUILayout.Button(showButtonsLabel, GUILayout.Width(150), GUILayout.Height(globalActionButtonHeight))){
			
			showButtons = !showButtons;
			
			if(showButtons){
				showButtonsLabel = "HIDE BUTTONS";
			} else {
				showButtonsLabel = "SHOW BUTTONS";
			}
		}
		GUILayout.Space(10);
		if(GUILayout.Button("SERVER LIST",GUILayout.Width(150), GUILayout.Height(globalActionButtonHeight))){
			displayScreenType = DisplayScreenTypes.VoiceServerList;
			gameManager.ListVoiceRooms();
		}
		GUILayout.Space(10);
		if(SystemInfo.deviceModel != "NOOK BNRV200" && SystemInfo.deviceModel != "BNRV200" && SystemInfo.deviceModel != "BarnesAndNoble BNRV200"){
			if(GUILayout.RepeatButton(pushToTalkLabel,GUILayout.Width(150), GUILayout.Height(globalActionButtonHeight))){
				if(GameManager.allowVoiceChat){
					pushToTalkLabel = "[TALKING]";
					VoiceChatRecorder.Instance.voiceButtonIsDown = true;
				}
			} else if(Event.current.type == EventType.Repaint){
				if(GameManager.allowVoiceChat){
					pushToTalkLabel = "PUSH TO TALK";
					VoiceChatRecorder.Instance.voiceButtonIsDown = false;
				}
			}
		}
		GUILayout.EndHorizontal();
		
		
		
		int totalOnlianePlayers = GameManager.clanMembersListOnline.Count + GameManager.clanMembersListOffline.Count;
		
		GUILayout.Label("Server " + GameManager.currentVoiceRoomID + " ( " + GameManager.voicePlayers.Count.ToString() + " ) - " + loginTitleMessage);
		
		listCounter = 0;
		if(showButtons){
			GUILayout.Space(5.0F);
			GUILayout.BeginHorizontal();
				GameManager.voiceVolume = SettingsFloatSlider("Voice Volume", GameManager.voiceVolume, 0.0f, 1.0f,210);
				GameManager.soundVolume = SettingsFloatSlider("Effects Volume", GameManager.soundVolume, 0.0f, 1.0f,210);
			GUILayout.EndHorizontal();
			GUILayout.Space(5.0F);
		}	
		
		
		GUILayout.BeginHorizontal();
		
			GUILayout.BeginVertical();
				for(int i = groupIDStart; i <= groupIDEnd; i++){
					if(!GameManager.IsEven(i)){
						VoiceGroupDisplay(i);
					}
				}
			GUILayout.EndVertical();
			
			
		GUILayout.BeginVertical();
				for(int i = groupIDStart; i <= groupIDEnd; i++){
					if(GameManager.IsEven(i)){
						VoiceGroupDisplay(i);
					}
				}
			GUILayout.EndVertical();
		GUILayout.Space(30);
			
		GUILayout.EndHorizontal();
		
		GUILayout.EndScrollView();
	}
	
	
	
	
	private void VoiceGroupDisplay(int passedGroupID){
		groupListArray[passedGroupID].Clear();
		
		foreach(KeyValuePair<string,PlayerProfile> voiceClanMemberDictionaryEntry in GameManager.voicePlayers){
			if(voiceClanMemberDictionaryEntry.Value.groupID == passedGroupID){
				groupListArray[passedGroupID].Add(voiceClanMemberDictionaryEntry.Value);
			}
		}
		
		Color groupColor = Color.white;
		if(GameManager.yourVoiceGroupID == passedGroupID){
			groupColor = ColorsCustom.greenBright;
		}
		
		GroupVoiceList(groupListArray[passedGroupID], groupListArray[passedGroupID].Count, GameManager.voiceServerMaxPerGroup, passedGroupID, groupColor);
	}
	
	// One voice group: its button (in the passed color, joining the group when it is not yours and
	// not full), then its members, each opening that player's profile.
	private void GroupVoiceList(List<PlayerProfile> passedGroupList, int passedMemberCount, int passedMaxPerGroup, int passedGroupID, Color passedColor){
		GUILayout.BeginVertical("box", GUILayout.Width(215));
		GUI.contentColor = passedColor;
		if(GUILayout.Button("GROUP " + passedGroupID + " ( " + passedMemberCount + " / " + passedMaxPerGroup + " )", GUILayout.Width(205), GUILayout.Height(globalButtonHeight))){
			if(GameManager.yourVoiceGroupID != passedGroupID && passedMemberCount < passedMaxPerGroup){
				gameManager.RequestVoiceGroupChange(passedGroupID);
			}
		}
		GUI.contentColor = Color.white;
		listCounter = 0;
		foreach(PlayerProfile member in passedGroupList){
			listCounter++;
			tempPlayerID = member.playerName.Replace("simple", string.Empty).Replace("kong", string.Empty);
			if(GUILayout.Button(listCounter + ": " + tempPlayerID, GUILayout.Width(205), GUILayout.Height(globalButtonHeight))){
				loginTitleMessage = "Processing Player Profile Request";
				GameManager.showProfiles = false;
				netPlayerProfileID = member.playerID;
				gameManager.RequestVoiceExtendedPlayerProfile(member.playerID);
				displayScreenType = DisplayScreenTypes.NetPlayerProfile;
			}
		}
		GUILayout.EndVertical();
	}
	
	// Rooms with the most online users first.
	public static int SortByOnlineUsers(RoomInfo a, RoomInfo b){
		return b.OnlineUsers.CompareTo(a.OnlineUsers);
	}
	
	private void VoiceServerList(int id ){
		GobalTopButtonsNavigation();
		
		if(SystemInfo.deviceModel == "NOOK BNRV200" || SystemInfo.deviceModel == "BNRV200" || SystemInfo.deviceModel == "BarnesAndNoble BNRV200"){
			GUILayout.Label("Voice Chat is disabled for the Nook Color since there is no Microphone.", GUILayout.Width(470));
			GUILayout.Label("Voice Chat will return to the Nook Color in an Update with Audio Only.", GUILayout.Width(470));
			return;
		} else {
		
			voiceServerListPosition = GUILayout.BeginScrollView(voiceServerListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
			GUILayout.BeginVertical();
			
				GUILayout.BeginHorizontal();
				if(GUILayout.Button("REFRESH",GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight))){
					gameManager.ListVoiceRooms();
				}
				GUILayout.Space(10);
				if(GUILayout.Button("CREATE SERVER",GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight))){
					displayScreenType = DisplayScreenTypes.VoiceServerCreatorOptions;
				}
				GUILayout.EndHorizontal();
				
				
		
			GUILayout.Label(roomLength.ToString() + " Voice Servers - " + playersLength.ToString() + " Chatters - " + loginTitleMessage);
			if(voiceRoomInfoList != null){
				playersLength = 0;
				foreach (RoomInfo roomItem in voiceRoomInfoList){
					if(roomItem.RoomData.ContainsKey("MaxPlayers")){
						GUILayout.BeginHorizontal("box");
						
						
						
						if(roomItem.OnlineUsers >= int.Parse(roomItem.RoomData["MaxPlayers"]) && Application.platform != RuntimePlatform.OSXEditor){
							GUILayout.Label("Full Game", GUILayout.Width(70));
						} else {
							if(GUILayout.Button("JOIN", GUILayout.Width(70), GUILayout.Height(globalButtonHeight))){
								gameManager.voiceRoomNameToJoin = roomItem.Id;
								gameManager.VoiceLoaded();
								loginTitleMessage = "Loading";
								displayScreenType = DisplayScreenTypes.VoiceMenu;
							}
						}
						GUILayout.BeginVertical();
						GUILayout.Space(4);
						GUILayout.BeginHorizontal();
						playersLength += roomItem.OnlineUsers;
						ColoredLabel("" + roomItem.OnlineUsers + " / " + roomItem.RoomData["MaxPlayers"], 65, ColorsCustom.magentaBright);
						
						if(roomItem.RoomData["ServerName"] != string.Empty){
							ColoredLabel(roomItem.RoomData["ServerName"], 145, ColorsCustom.magentaBright);
						}
						ColoredLabel(""+roomItem.Id, 160, ColorsCustom.magentaBright);
						GUILayout.EndHorizontal();
						
						GUILayout.BeginHorizontal();
						if(roomItem.RoomData["CurrentPing"] != null && roomItem.RoomData["CurrentPing"] != string.Empty){
							GameInfoLabel("Ping: " + roomItem.RoomData["CurrentPing"], 65, GameManager.GameModeTypes.NONE);
						} else {
							GameInfoLabel("", 65, GameManager.GameModeTypes.NONE);
						}
						
						bool SKIPSERVERCREATOR = false;
						if(roomItem.RoomData.ContainsKey("BelongsToCreatorsClan") && roomItem.RoomData["BelongsToCreatorsClan"] == "True"){
							GameInfoLabel(roomItem.RoomData["BelongsToClanTag"] + " " + roomItem.RoomData["BelongsToClanName"], 145,GameManager.GameModeTypes.NONE);
							SKIPSERVERCREATOR = true;
						}
						if(SKIPSERVERCREATOR == false){
							if(roomItem.RoomData["ServerCreator"] != null && roomItem.RoomData["ServerCreator"] != string.Empty){
								tempPlayerID = roomItem.RoomData["ServerCreator"];
								tempPlayerID = tempPlayerID.Replace("simple", "");
								tempPlayerID = tempPlayerID.Replace("kong", "");
								GameInfoLabel(tempPlayerID, 145,GameManager.GameModeTypes.NONE);
							} else {
								GameInfoLabel("", 145,GameManager.GameModeTypes.NONE);
							}
						}
						GUILayout.EndHorizontal();
						GUILayout.EndVertical();
						
						
						
						GUILayout.EndHorizontal();
						GUILayout.Space(globalButtonSpacer);
						
						
						
					}
					
				}
				roomLength = voiceRoomInfoList.Count;
			}
			
			GUILayout.EndVertical();
			GUILayout.EndScrollView();
		}
		
		GUI.DragWindow();
	}
	
	private void VoiceServerCreatorOptions(int id ){
		GobalTopButtonsNavigation();
		
		GUI.skin = createServerGuiSkin;
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("CREATE NOW",GUILayout.Width(470), GUILayout.Height(globalActionButtonHeight))){
			voiceRoomDataToSend.Clear();
			voiceRoomDataToSend["MaxPlayers"] = "8";
			voiceRoomDataToSend["ServerName"] = roomNameToSend;
			voiceRoomDataToSend["ServerCreator"] = "";
			voiceRoomDataToSend["CurrentPing"] = "";
			voiceRoomDataToSend["MaxPlayersPerRoom"] = "8";
			voiceRoomDataToSend["BelongsToCreatorsClan"] = belongsToCreatorsClan.ToString();
			voiceRoomDataToSend["BelongsToClanID"] = "YES";
			voiceRoomDataToSend["BelongsToClanName"] = "YES";
			voiceRoomDataToSend["BelongsToClanTag"] = "YES";
			
			
			gameManager.VoiceLoaded();
			loginTitleMessage = "Loading";
			displayScreenType = DisplayScreenTypes.VoiceMenu;
		}
		GUILayout.EndHorizontal();
		GUILayout.Label("Voice Server Name:");
		GUI.SetNextControlName("serverNameInputField");
		serverNameInputField = GUILayout.TextField(serverNameInputField, 14);//14 Max Name Length
		roomNameToSend = serverNameInputField;
			
		GUILayout.BeginHorizontal(GUILayout.Width(270));
		belongsToCreatorsClan = GUILayout.Toggle(belongsToCreatorsClan, belongsToCreatorsClan ? checkOn : checkOff);
		GUILayout.BeginVertical();
		GUILayout.Label("Server Belongs to my Clan");
		GUILayout.Label("Moderators can Kick, Admins can Ban");
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		
		GUI.DragWindow();
	}
	
	
	void ColoredLabel(string passedLabel, int passedWidth, Color passedColor){
		GUI.contentColor = passedColor;
		GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
		GUI.contentColor = Color.white;
	}
	
	void GameInfoLabel(string passedLabel, int passedWidth, GameManager.GameModeTypes passedGameMode){
		if(passedGameMode == GameManager.GameModeTypes.SurvivalMMO){
			GUI.contentColor = Color.yellow;
			GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
		} else if(passedGameMode == GameManager.GameModeTypes.COOPSurvivalMMO){
			GUI.contentColor = new Color(1.0f,.38f,.15f);
			GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
		} else if(passedGameMode == GameManager.GameModeTypes.CTP){
			GUI.contentColor = ColorsCustom.greenBright;
			GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
		} else if(passedGameMode == GameManager.GameModeTypes.TDM){
			GUI.contentColor = ColorsCustom.cyanBright;
			GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
		} else {
			GUI.contentColor = Color.white;
			GUILayout.Label(passedLabel, GUILayout.Width(passedWidth));
		}
		GUI.contentColor = Color.white;
	}
	
	
	
	
	
	
	
private void ServerCreatorMaps(int id ){
	viewingMyServer = false;
		GobalTopButtonsNavigation();
		
		GUI.skin = createServerGuiSkin;
		
		GUILayout.BeginVertical();

		
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("BACK",GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight))){
			displayScreenType = DisplayScreenTypes.ServerList;
		}
		GUILayout.Space(10);
		if(GUILayout.Button("NEXT",GUILayout.Width(230), GUILayout.Height(globalActionButtonHeight))){
			selectedMapID = MapManager.mapProfileList[selectedMapProfileListID].mapID;
			GameManager.mapNameToDownload = MapManager.mapProfileList[selectedMapProfileListID].mapID;
			selectedSceneName = MapManager.mapProfileList[selectedMapProfileListID].sceneName;
			displayScreenType = DisplayScreenTypes.ServerCreatorOptions;
			selectedGameModeListID = 0;
			selectedMaxPlayersListID = 0;
		}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal();
		if(MapManager.mapProfileList.Count > 1){
			if(GUILayout.Button("<", GUILayout.Width(80), GUILayout.Height(globalButtonHeight))){
				selectedMapProfileListID--;
				if(selectedMapProfileListID < 0) selectedMapProfileListID = MapManager.mapProfileList.Count-1;
			}
		}
		GUILayout.BeginVertical();
		GUILayout.Label("Map: " + MapManager.mapProfileList[selectedMapProfileListID].mapName + " [ " + MapManager.mapProfileList[selectedMapProfileListID].mapSize + " ]");
		string gameModeLabel = string.Empty;
		gameModeLabel += "Modes: ";
		foreach(GameManager.GameModeTypes t in MapManager.mapProfileList[selectedMapProfileListID].availableGameModesList){
			gameModeLabel += "[ " + t.ToString() + " ] ";
		}
		GUILayout.Label(gameModeLabel);
		GUILayout.EndVertical();
		if(MapManager.mapProfileList.Count > 1){
			if(GUILayout.Button(">",GUILayout.Width(80), GUILayout.Height(globalButtonHeight))){
				
				selectedMapProfileListID++;
				if(selectedMapProfileListID > MapManager.mapProfileList.Count-1) selectedMapProfileListID = 0;
			}
		}
		GUILayout.EndHorizontal();
		
		
		GUI.DrawTexture(new Rect(5,320-globalButtonHeight- 12 - 10 - 150, 470, 185), MapManager.mapProfileList[selectedMapProfileListID].mapSelectionIcon);
		
		GUILayout.EndVertical();
		
		GUI.DragWindow();
	}
}
