/*
 * Draws, with Unity's immediate-mode GUILayout, a scrollable window showing another player's
 * profile keyed by netPlayerProfileID, and is re-run on every GUI event, so all state lives in
 * fields rather than locals. Profile stats come from GameManager.extendedPlayerProfiles, while the
 * moderation actions read the live GameManager.players and GameManager.voicePlayers tables. A row
 * of three toggle buttons sets currentDisplayProfileType, which decides whether the join,
 * clan-management or report panel is drawn below it. Buttons only send requests through
 * gameManager or GameManager.thisInstance and write a status line into loginTitleMessage; no reply
 * is awaited here. GameManager.showProfiles, set at the top from the guest checks, gates every
 * detail panel.
 */
using UnityEngine;

public partial class GameManagerMenu : MonoBehaviour
{
	#region Networking
	
	/// <summary>
	/// The int parameter fits the shape of Unity's GUI.Window callback; id is not read in the body.
	/// Each Begin call below is closed on every path through the method, because GUILayout requires
	/// its groups to be matched.
	/// </summary>
	void NetPlayerProfile(int id)
   	{
		GobalTopButtonsNavigation();
		
		// The scroll offset is written back into playerProfileListPosition so it survives between
		// frames; only the height is fixed, by globalScrollableAreaHeight.
		playerProfileListPosition = GUILayout.BeginScrollView(playerProfileListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		
		GUILayout.Label(loginTitleMessage);
		
		// Order matters: viewing a guest profile turns showProfiles on, but the viewer check runs
		// after it, so a guest viewer always ends with showProfiles false and every panel that
		// tests it stays hidden. showProfiles is static, so the value also carries over to later
		// calls.
		if(netPlayerProfileID.StartsWith("Guest")){
			GUILayout.Label("Guests do not have Profiles.");
			GameManager.showProfiles = true;
		}
		
		if(GameManager.yourPlayerID.StartsWith("Guest")){
			GUILayout.Label("Guests do not have Profile Access.");
			GameManager.showProfiles = false;
		}
		
		// Stats are drawn only once the profile is present in extendedPlayerProfiles; until then
		// only the title and tab buttons appear, and the many indexer lookups below cannot hit a
		// missing key.
		if(GameManager.extendedPlayerProfiles.ContainsKey(netPlayerProfileID) && GameManager.showProfiles){
		
			GUILayout.BeginHorizontal();
			
			GUILayout.BeginVertical();
			
			tempPlayerID = GameManager.extendedPlayerProfiles[netPlayerProfileID].playerName;
			
			// Replace strips every occurrence of each substring anywhere in the name,
			// case-sensitively; for example "simpleAbc" becomes "Abc".
			tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
			tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
			
			GUILayout.Label(tempPlayerID);
			
			GUILayout.EndVertical();
				
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			GUILayout.Label("Rank: " + GameManager.extendedPlayerProfiles[netPlayerProfileID].level.ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			GUILayout.Label("Score: " + GameManager.extendedPlayerProfiles[netPlayerProfileID].XP.ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.EndHorizontal();
			
			GUILayout.Space(5);
			
			GUILayout.BeginHorizontal();
			
			// The && short-circuits, so the CLAN button is not even laid out when playerClanID is
			// empty. A click hides the profile details through showProfiles, sends the clan
			// profile request and switches to the ClanProfile screen.
			if(GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanID != string.Empty && GUILayout.Button("CLAN", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
				
				loginTitleMessage = "Processing Clan Profile Request";
				GameManager.showProfiles = false;
				GameManager.thisInstance.RequestClanProfile(GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanID);
				displayScreenType = DisplayScreenTypes.ClanProfile;
			
			}
			
			GUILayout.BeginVertical();
			
			// Concatenating with string.Empty yields "" when playerClanName is null, so the label
			// always receives a non-null string.
			GUILayout.Label(string.Empty + GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanName);
			
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
	
			GUILayout.BeginVertical();
			
			// Each of the three rank fields is used as a key into GameManager.PermissionRankTypes
			// to get its display name; the same table serves the clan, game-server and
			// voice-server ranks.
			GUILayout.Label(" - " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanRank] + string.Empty);
				
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			GUILayout.Label(" - Server: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanGameServersRank] + string.Empty);
				
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			GUILayout.Label(" - Voice: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanVoiceServersRank] + string.Empty);
				
			GUILayout.EndVertical();

			GUILayout.EndHorizontal();
			
			GUILayout.Space(5);
			
			GUILayout.BeginHorizontal();
			
			GUILayout.BeginVertical();
			
			GUILayout.Label("Kills: " + GameManager.extendedPlayerProfiles[netPlayerProfileID].totalKills.ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			GUILayout.Label("Deaths: " + GameManager.extendedPlayerProfiles[netPlayerProfileID].totalDeaths.ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			GUILayout.Label("NPC Kills: " + GameManager.extendedPlayerProfiles[netPlayerProfileID].totalNPCKills.ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.EndHorizontal();
			
			GUILayout.Space(5);
			
			GUILayout.BeginHorizontal();
			
			GUILayout.BeginVertical();
			
			GUILayout.Label("Kicked: " + GameManager.extendedPlayerProfiles[netPlayerProfileID].serverKicks.ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			GUILayout.Label("Kick Votes: " + GameManager.extendedPlayerProfiles[netPlayerProfileID].serverKickVotes.ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			GUILayout.Label("Banned: " + GameManager.extendedPlayerProfiles[netPlayerProfileID].serverIPBans.ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			GUILayout.Label("Ban Votes: " + GameManager.extendedPlayerProfiles[netPlayerProfileID].serverIPBanVotes.ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.Space(5);
			
			GUILayout.BeginVertical();
			
			// The parentheses make the two flag counts add before ToString; for example 2 hacking
			// flags plus 1 language flag shows "Reported: 3", where without them the string
			// concatenation would show "21".
			GUILayout.Label("Reported: " + (GameManager.extendedPlayerProfiles[netPlayerProfileID].hackingFlags + GameManager.extendedPlayerProfiles[netPlayerProfileID].languageFlags).ToString());
				
			GUILayout.EndVertical();
			
			GUILayout.EndHorizontal();
			
		}
						
		// globalButtonWidth_assigned is a shared field reassigned before each button group; here
		// _3 goes with the three-tab row, _2 with paired buttons and _1 with single buttons
		// further down.
		globalButtonWidth_assigned = globalButtonWidth_3;
		
		GUILayout.BeginHorizontal();
		
		// Each tab toggles: pressing the active tab sets None, which hides all three panels, and
		// pressing another replaces it. The choice lives in a field, so it persists across frames.
		if(GUILayout.Button(DisplayProfileTypes.Join.ToString().ToUpper(), GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
			if(currentDisplayProfileType == DisplayProfileTypes.Join){currentDisplayProfileType = DisplayProfileTypes.None;}
			else{currentDisplayProfileType = DisplayProfileTypes.Join;}
		}
		
		GUILayout.Space(10);
		
		if(GUILayout.Button(DisplayProfileTypes.Report.ToString().ToUpper(), GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
			if(currentDisplayProfileType == DisplayProfileTypes.Report){currentDisplayProfileType = DisplayProfileTypes.None;}
			else{currentDisplayProfileType = DisplayProfileTypes.Report;}
		}
		
		GUILayout.Space(10);
		
		if(GUILayout.Button(DisplayProfileTypes.Clan.ToString().ToUpper(), GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
			if(currentDisplayProfileType == DisplayProfileTypes.Clan){currentDisplayProfileType = DisplayProfileTypes.None;}
			else{currentDisplayProfileType = DisplayProfileTypes.Clan;}
		}
		
		GUILayout.EndHorizontal();
		
		// The Join and Clan panels repeat the stats guard because they read
		// extendedPlayerProfiles; the Report panel further down sits outside this guard and makes
		// its own checks on the live player tables.
		if(GameManager.extendedPlayerProfiles.ContainsKey(netPlayerProfileID) && GameManager.showProfiles){
		
			if( currentDisplayProfileType == DisplayProfileTypes.Join ){
			
				globalButtonWidth_assigned = globalButtonWidth_1;
				
				// Nothing is drawn for Join when the player has no current game server; the voice
				// button is nested inside this check too, so a player who is only in voice chat
				// shows no join options.
				if(GameManager.extendedPlayerProfiles[netPlayerProfileID].playerCurrentGameServer != string.Empty){
					
					if(GameManager.extendedPlayerProfiles[netPlayerProfileID].playerCurrentGameServer != string.Empty && GUILayout.Button("JOIN THEIR GAME SERVER", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
						
						// A click starts loading the scene named by the map profile, passing
						// "SceneLoaded" as the callback name. It then stores the map ID, the room
						// name and the game mode in GameManager state before switching to the
						// loading screen.
						assetBundleSceneLoader.LoadScene(MapManager.GetMapProfile(GameManager.extendedPlayerProfiles[netPlayerProfileID].playerCurrentGameServerMap).sceneName, "SceneLoaded");
		
						GameManager.mapNameToDownload = MapManager.GetMapProfile(GameManager.extendedPlayerProfiles[netPlayerProfileID].playerCurrentGameServerMap).mapID;
						
						gameManager.roomNameToJoin = GameManager.extendedPlayerProfiles[netPlayerProfileID].playerCurrentGameServer;
						
						// playerCurrentGameServerMode is a string that int.Parse turns into the
						// GameModeTypes value; a non-numeric string throws FormatException at this
						// point, after LoadScene, the map ID and the room name have already been
						// set.
						GameManager.currentGameMode = (GameManager.GameModeTypes)(int.Parse(GameManager.extendedPlayerProfiles[netPlayerProfileID].playerCurrentGameServerMode));
		
						loginTitleMessage = "Loading";
		
						displayScreenType = DisplayScreenTypes.LoadingMapProcessingScreen;
					
					}
					
					if(GameManager.extendedPlayerProfiles[netPlayerProfileID].playerCurrentVoiceServer != string.Empty && GUILayout.Button("JOIN THEIR VOICE CHAT SERVER", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
						
						// For the WebPlayerKongregate build target the click only writes the same
						// notice into three message fields, and no voice join takes place.
						if(gameManager.currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate){
							
							loginTitleMessage = "Voice Chat is for Mobile Only";
							
							processingTypeMessage = "Voice Chat is for Mobile Only";
								
							processingMessage = "Voice Chat is for Mobile Only";
							
						}else{
							
							gameManager.voiceRoomNameToJoin = GameManager.extendedPlayerProfiles[netPlayerProfileID].playerCurrentVoiceServer;
							
							// GameObject.Find returns null when no object is named GameSettings,
							// and Unity's implicit bool conversion then makes the test false, so
							// the load is skipped. When the object is found, SendMessage invokes
							// LoadVoicePrefab on its components, and this happens only while
							// LoadVoiceChatPrefab has no loaded prefab yet.
							if(LoadVoiceChatPrefab.thisInstance.loadedPrefab == null && GameObject.Find("GameSettings")){
								GameObject.Find("GameSettings").SendMessage("LoadVoicePrefab");
							}
							
							loginTitleMessage = "Loading";
							
							displayScreenType = DisplayScreenTypes.VoiceMenu;
							
							// voiceRoomNameToJoin is assigned above, so it is already set when
							// VoiceLoaded runs.
							gameManager.VoiceLoaded();
						
						}
					
					}
					
				}
			
			}
			
			if( currentDisplayProfileType == DisplayProfileTypes.Clan ){
			
				// Each of the three management blocks needs your rank in that area to be 4 or more
				// and a target in your own clan. Promote is offered even on your own profile but
				// demote is not, so you cannot demote yourself from here.
				if(GameManager.yourClanRank >= 4 && GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanID == GameManager.yourClanID){
					
					GUILayout.Label("Clan Rank: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanRank] + string.Empty);
						
					globalButtonWidth_assigned = globalButtonWidth_2;
					
					GUILayout.BeginHorizontal();
					
					if(GUILayout.Button("CLAN PROMOTE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
							
						gameManager.ClanPromote(netPlayerProfileID);
							
						loginTitleMessage = "Promote Request Sent";
						
					}
						
					if(netPlayerProfileID != GameManager.yourPlayerID){
						
						GUILayout.Space(10);
						
						if(GUILayout.Button("CLAN DEMOTE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
							
							gameManager.ClanDemote(netPlayerProfileID);
								
							loginTitleMessage = "Demote Request Sent";
							
						}
					
					}
					
					GUILayout.EndHorizontal();
					
				}
				
				// Same pattern as the clan-rank block, gated by yourClanGameServersRank and acting
				// on the game-servers rank; for example, rank 4 sees both buttons for a clan-mate,
				// while rank 3 sees neither.
				if(GameManager.yourClanGameServersRank >= 4 && GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanID == GameManager.yourClanID){
					
					GUILayout.Label("Clan Game Servers Rank: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanGameServersRank] + string.Empty);
						
					globalButtonWidth_assigned = globalButtonWidth_2;
					
					GUILayout.BeginHorizontal();
					
					if(GUILayout.Button("GAME SERVERS PROMOTE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
							
						gameManager.ClanGameServersPromote(netPlayerProfileID);
							
						loginTitleMessage = "Promote Request Sent";
						
					}
						
					if(netPlayerProfileID != GameManager.yourPlayerID){
						
						GUILayout.Space(10);
						
						if(GUILayout.Button("GAME SERVERS DEMOTE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
							
							gameManager.ClanGameServersDemote(netPlayerProfileID);
								
							loginTitleMessage = "Demote Request Sent";
							
						}
					
					}
					
					GUILayout.EndHorizontal();
					
				}
				
				// Same pattern again, gated by yourClanVoiceServersRank and acting on the
				// voice-server rank.
				if(GameManager.yourClanVoiceServersRank >= 4 && GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanID == GameManager.yourClanID){
					
					GUILayout.Label("Clan Voice Chat Servers Rank: " + GameManager.PermissionRankTypes[GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanVoiceServersRank] + string.Empty);
						
					globalButtonWidth_assigned = globalButtonWidth_2;
					
					GUILayout.BeginHorizontal();
					
					if(GUILayout.Button("VOICE CHAT PROMOTE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
							
						gameManager.ClanVoiceServersPromote(netPlayerProfileID);
							
						loginTitleMessage = "Promote Request Sent";
						
					}
						
					if(netPlayerProfileID != GameManager.yourPlayerID){
						
						GUILayout.Space(10);
						
						if(GUILayout.Button("VOICE CHAT DEMOTE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
							
							gameManager.ClanVoiceServersDemote(netPlayerProfileID);
								
							loginTitleMessage = "Demote Request Sent";
							
						}
					
					}
					
					GUILayout.EndHorizontal();
					
				}
				
				// Invite and kick are exclusive branches inside one horizontal group, so the group
				// is closed whichever branch runs, or if neither does.
				globalButtonWidth_assigned = globalButtonWidth_1;
				
				GUILayout.BeginHorizontal();
				
				// Invite needs a clan rank of 3 or more and a target with an empty clan ID.
				// Otherwise kick needs a rank strictly higher than the target's within the same
				// clan; at rank 3 you can kick a rank 2 clan-mate but not another rank 3, and
				// neither branch ever applies to your own profile.
				if(GameManager.yourClanRank >= 3 && GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanID == string.Empty && netPlayerProfileID != GameManager.yourPlayerID){
					
					if(GUILayout.Button("INVITE TO CLAN", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
						
						gameManager.InviteToClan(netPlayerProfileID);
						
						loginTitleMessage = "Invite Request Sent";
					
					}
				
				}else if((GameManager.yourClanRank > GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanRank) && (GameManager.extendedPlayerProfiles[netPlayerProfileID].playerClanID == GameManager.yourClanID) && (netPlayerProfileID != GameManager.yourPlayerID)){
						
					// showingConfirmKick is a field, so the two-step confirm persists across
					// frames. The first click only swaps in Cancel and Confirm, and both of those
					// reset the field, so KickFromClan is sent only after a second, explicit
					// click.
					if(!showingConfirmKick){
						
						if(GUILayout.Button("KICK FROM CLAN", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
							
							showingConfirmKick = true;
							
						}
						
					}else{
						
						globalButtonWidth_assigned = globalButtonWidth_2;
						
						if(GUILayout.Button("CANCEL KICK", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
							
							showingConfirmKick = false;
							
						}
						
						GUILayout.Space(10);
						
						if(GUILayout.Button("CONFIRM: KICK FROM CLAN", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
							
							gameManager.KickFromClan(netPlayerProfileID);
							
							loginTitleMessage = "Kick Request Sent";
							
							showingConfirmKick = false;
						
						}
					
					}
						
				}
				
				GUILayout.EndHorizontal();
			
			}
		
		}
			
		// In the Report panel, the game-server part needs the target in GameManager.players and
		// the voice part needs it in GameManager.voicePlayers, so a player present in both sees
		// both sections.
		if(currentDisplayProfileType == DisplayProfileTypes.Report){
		
			if(GameManager.players.ContainsKey(netPlayerProfileID) && GameManager.showProfiles){
			
				GUILayout.Label("Game Server");
				
				globalButtonWidth_assigned = globalButtonWidth_2;
				
				GUILayout.BeginHorizontal();
				
				// Admin buttons show for the server's creator, or for a member of the server's
				// clan whose game-server rank reaches kickRankRequired or banIPRankRequired
				// respectively. The two thresholds are separate, so one rank may allow kicking but
				// not banning.
				if(GameManager.gameServerCreator == GameManager.yourPlayerID || ((GameManager.gameServerClanID == GameManager.yourClanID) && GameManager.yourClanGameServersRank >= GameManager.kickRankRequired)){
					
					if(GUILayout.Button("ADMIN KICK", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
				
						gameManager.AdminServerKick(netPlayerProfileID);
						
						loginTitleMessage = "KICK COMMAND SENT";
					
					}
					
					GUILayout.Space(10);
					
				}
				
				if(GameManager.gameServerCreator == GameManager.yourPlayerID || ((GameManager.gameServerClanID == GameManager.yourClanID) && GameManager.yourClanGameServersRank >= GameManager.banIPRankRequired)){
					
					if(GUILayout.Button("ADMIN IP BAN", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
				
						gameManager.AdminServerIPBan(netPlayerProfileID);
						
						loginTitleMessage = "BAN COMMAND SENT";
					
					}
				
				}
				
				GUILayout.EndHorizontal();
				
				GUILayout.BeginHorizontal();
				
				// Vote and report buttons need the matching request count above zero and the
				// per-player flag still false. The flag is set before the request is sent, so the
				// button disappears on the next frame and this client sends at most one such
				// request while the flag stays set.
				if(!GameManager.players[netPlayerProfileID].voteServerKick && GameManager.kickVoteRequests > 0){
					
					if(GUILayout.Button("VOTE KICK", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
					
						GameManager.players[netPlayerProfileID].voteServerKick = true;
						
						gameManager.VoteServerKick(netPlayerProfileID);
						
						loginTitleMessage = "KICK VOTE SENT";
						
					}
					
					GUILayout.Space(10);
					
				}
				
				if(!GameManager.players[netPlayerProfileID].voteServerIPBan && GameManager.banVoteRequests > 0){
					
					if(GUILayout.Button("VOTE IP BAN", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
					
						GameManager.players[netPlayerProfileID].voteServerIPBan = true;
						
						gameManager.VoteServerIPBan(netPlayerProfileID);
						
						loginTitleMessage = "BAN VOTE SENT";
						
					}
				
				}
				
				GUILayout.EndHorizontal();
				
				GUILayout.BeginHorizontal();
				
				if(!GameManager.players[netPlayerProfileID].reportLanguage && GameManager.languageFlagRequests > 0){
					
					if(GUILayout.Button("REPORT LANGUAGE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
					
						GameManager.players[netPlayerProfileID].reportLanguage = true;
						
						gameManager.ReportLanguage(netPlayerProfileID);
						
						loginTitleMessage = "Processing";
						
					}
					
					GUILayout.Space(10);
					
				}
				
				if(!GameManager.players[netPlayerProfileID].reportHacking && GameManager.hackingFlagRequests > 0){
				
					if(GUILayout.Button("REPORT HACKING", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
				
						GameManager.players[netPlayerProfileID].reportHacking = true;
						
						gameManager.ReportHacking(netPlayerProfileID);
					
						loginTitleMessage = "Processing";
					
					}
					
				}
				
				GUILayout.EndHorizontal();
				
				GUILayout.Space(5);
			
			}
			
			// The voice section follows the game-server section, but reads voicePlayers,
			// voiceServerCreator and yourClanVoiceServersRank and calls the voice variant of each
			// request.
			if(GameManager.voicePlayers.ContainsKey(netPlayerProfileID) && GameManager.showProfiles){
			
				GUILayout.Label("Voice Chat Server");
				
				globalButtonWidth_assigned = globalButtonWidth_2;
				
				GUILayout.BeginHorizontal();
				
				if(GameManager.voiceServerCreator == GameManager.yourPlayerID || ((GameManager.gameServerClanID == GameManager.yourClanID) && GameManager.yourClanVoiceServersRank >= GameManager.kickRankRequired)){
					
					if(GUILayout.Button("ADMIN KICK", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
				
						gameManager.AdminVoiceServerKick(netPlayerProfileID);
						
						loginTitleMessage = "KICK COMMAND SENT";
					
					}
					
					GUILayout.Space(10);
					
				}
				
				if(GameManager.voiceServerCreator == GameManager.yourPlayerID || ((GameManager.gameServerClanID == GameManager.yourClanID) && GameManager.yourClanVoiceServersRank >= GameManager.banIPRankRequired)){
					
					if(GUILayout.Button("ADMIN IP BAN", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
				
						gameManager.AdminVoiceServerIPBan(netPlayerProfileID);
						
						loginTitleMessage = "BAN COMMAND SENT";
					
					}
				
				}
				
				GUILayout.EndHorizontal();
				
				GUILayout.BeginHorizontal();
				
				// The kickVoteRequests, banVoteRequests, languageFlagRequests and
				// hackingFlagRequests counters gating these buttons are the same ones the
				// game-server section checks.
				if(!GameManager.voicePlayers[netPlayerProfileID].voteServerKick && GameManager.kickVoteRequests > 0){
					
					if(GUILayout.Button("VOTE KICK", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
					
						GameManager.voicePlayers[netPlayerProfileID].voteServerKick = true;
						
						gameManager.VoteVoiceServerKick(netPlayerProfileID);
						
						loginTitleMessage = "KICK VOTE SENT";
						
					}
					
					GUILayout.Space(10);
					
				}
				
				if(!GameManager.voicePlayers[netPlayerProfileID].voteServerIPBan && GameManager.banVoteRequests > 0){
					
					if(GUILayout.Button("VOTE IP BAN", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
					
						GameManager.voicePlayers[netPlayerProfileID].voteServerIPBan = true;
						
						gameManager.VoteVoiceServerIPBan(netPlayerProfileID);
						
						loginTitleMessage = "BAN VOTE SENT";
						
					}
				
				}
				
				GUILayout.EndHorizontal();
				
				GUILayout.BeginHorizontal();
				
				if(!GameManager.voicePlayers[netPlayerProfileID].reportLanguage && GameManager.languageFlagRequests > 0){
					
					if(GUILayout.Button("REPORT LANGUAGE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
					
						GameManager.voicePlayers[netPlayerProfileID].reportLanguage = true;
						
						gameManager.ReportVoiceLanguage(netPlayerProfileID);
						
						loginTitleMessage = "Processing";
						
					}
					
					GUILayout.Space(10);
					
				}
				
				if(!GameManager.voicePlayers[netPlayerProfileID].reportHacking && GameManager.hackingFlagRequests > 0){
				
					if(GUILayout.Button("REPORT HACKING", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
				
						GameManager.voicePlayers[netPlayerProfileID].reportHacking = true;
						
						gameManager.ReportVoiceHacking(netPlayerProfileID);
					
						loginTitleMessage = "Processing";
					
					}
					
				}
				
				GUILayout.EndHorizontal();
			
			}
		
		}
		
		// Closes the scroll view opened at the top. GUI.DragWindow with no rectangle makes the
		// whole window a drag handle, and because it is called after the controls, clicks on those
		// controls are handled first.
		GUILayout.EndScrollView();
		
		GUI.DragWindow();
		
	}
	#endregion

}
