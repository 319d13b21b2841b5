/*
 * Draws the immediate-mode GUI windows for graphics options, controls, audio and the list of map
 * builder servers; each is a window function that takes a window id. Each window starts with the
 * shared top navigation, lays its rows out inside a scroll view, and ends with GUI.DragWindow so
 * the whole window can be dragged. The settings windows write directly into static fields on
 * QualityManager and GameManager and into fields of this class, so a change takes effect as soon
 * as a control is moved. The server list reads roomInfoList, keeps running room and player counts
 * for its header, and on a JOIN click loads the map scene and switches to the loading screen.
 */
using System;
using System.Collections.Generic;
using PlayerIOClient;
using UnityEngine;

public partial class GameManagerMenu : MonoBehaviour
{
	#region Options Menu
	/// <summary>
	/// Options, Controls and Audio all scroll with optionsListPosition, so the scroll offset
	/// carries over when switching between these three windows.
	/// </summary>
	void Options(int id)
	{
		GobalTopButtonsNavigation ();

		// Mouse Begin Options Server List
		optionsListPosition = GUILayout.BeginScrollView(optionsListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		GUILayout.BeginVertical ();
		
		GUILayout.Space (8);
		
		GUILayout.BeginHorizontal ();
		// A button returns true only on the frame it is clicked, so each press moves the selected
		// index by exactly one.
		if (GUILayout.Button ("<", GUILayout.Width (40), GUILayout.Height (globalButtonHeight))) {
			QualityManager.shaderQualitySelectedID--;
		}
		GUILayout.BeginVertical ();
		GUILayout.Label ("Shader Quality", GUILayout.Width (140));
		GUILayout.Label (QualityManager.shaderQuality[QualityManager.shaderQualitySelectedID], GUILayout.Width (230));
		GUILayout.EndVertical ();
		if (GUILayout.Button (">", GUILayout.Width (40), GUILayout.Height (globalButtonHeight))) {
			QualityManager.shaderQualitySelectedID++;
		}
		GUILayout.EndHorizontal ();
		
		// The texture quality row is left out entirely when the device reports one specific
		// graphics vendor, so on that hardware the texture index cannot be changed from this
		// window.
		if(SystemInfo.graphicsDeviceVendor != "Imagination Technologies")
		{
		GUILayout.Space (10);
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("<", GUILayout.Width (40), GUILayout.Height (globalButtonHeight))) {
			QualityManager.textureQualitySelectedID--;
		}
		GUILayout.BeginVertical ();
		GUILayout.Label ("Texture Quality", GUILayout.Width (130));
		GUILayout.Label (QualityManager.textureQuality[QualityManager.textureQualitySelectedID], GUILayout.Width (130));
		GUILayout.EndVertical ();
		if (GUILayout.Button (">", GUILayout.Width (40), GUILayout.Height (globalButtonHeight))) {
			QualityManager.textureQualitySelectedID++;
		}
		GUILayout.EndHorizontal ();
		}
		
		GUILayout.Space (10);
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("<", GUILayout.Width (40), GUILayout.Height (globalButtonHeight))) {
			QualityManager.frameRateSelectedID--;
		}
		GUILayout.BeginVertical ();
		GUILayout.Label ("Frame Rate", GUILayout.Width (130));
		GUILayout.Label (QualityManager.frameRate[QualityManager.frameRateSelectedID], GUILayout.Width (130));
		GUILayout.EndVertical ();
		if (GUILayout.Button (">", GUILayout.Width (40), GUILayout.Height (globalButtonHeight))) {
			QualityManager.frameRateSelectedID++;
		}
		GUILayout.EndHorizontal ();
		GUILayout.Space (10);
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("<", GUILayout.Width (40), GUILayout.Height (globalButtonHeight))) {
			// View distance is stepped through QualityCameraDrawDistance with a direction flag,
			// rather than by changing cameraDrawDistanceSelectedID here as the other rows do.
			QualityCameraDrawDistance(false);
		}
		GUILayout.BeginVertical ();
		GUILayout.Label ("View Distance", GUILayout.Width (130));
		GUILayout.Label (QualityManager.cameraDrawDistance[QualityManager.cameraDrawDistanceSelectedID], GUILayout.Width (130));
		GUILayout.EndVertical ();
		if (GUILayout.Button (">", GUILayout.Width (40), GUILayout.Height (globalButtonHeight))) {
			QualityCameraDrawDistance(true);
		}
		GUILayout.EndHorizontal ();
		GUILayout.Space (10);
		
		// In the options window each row is a "<" / ">" button pair around a
		// label. The buttons step a selected index on QualityManager, and no bounds check is done
		// here. The array read on the next row (shaderQuality[...] and the like) assumes the index
		// is kept in range wherever it is stored.
		GUILayout.BeginHorizontal ();
		// Each toggle's content is the checkOn or checkOff texture, chosen from the value before
		// the call, so the new image appears on the next draw after the click writes back the new
		// bool.
		QualityManager.allowAntiAlias = GUILayout.Toggle (QualityManager.allowAntiAlias, (QualityManager.allowAntiAlias ? checkOn : checkOff));
		GUILayout.BeginVertical ();
		GUILayout.Label ("8x MSAA");
		GUILayout.Label ("Anti Aliasing");
		GUILayout.EndVertical ();
		GUILayout.EndHorizontal ();
		GUILayout.Space (15);

		GUILayout.BeginHorizontal ();
		GameManager.allowEffectFog = GUILayout.Toggle (GameManager.allowEffectFog, (GameManager.allowEffectFog ? checkOn : checkOff));
		GUILayout.BeginVertical ();
		GUILayout.Label ("Fog");
		GUILayout.EndVertical ();

		GameManager.allowEffectParticles = GUILayout.Toggle (GameManager.allowEffectParticles, (GameManager.allowEffectParticles ? checkOn : checkOff));
		GUILayout.BeginVertical ();
		GUILayout.Label ("Particle");
		GUILayout.Label ("Effects");
		GUILayout.EndVertical ();
		
		GameManager.allowHealthIndicator = GUILayout.Toggle (GameManager.allowHealthIndicator, (GameManager.allowHealthIndicator ? checkOn : checkOff));
		GUILayout.BeginVertical ();
		GUILayout.Label ("Injured Health");
		GUILayout.Label ("Red Camera Fill");
		GUILayout.EndVertical ();
		
		// The empty branch hides the Blood toggle on the three Android targets and on iOS; every
		// other build target shows it at the end of the same row.
		if (
			GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AndroidOther ||
			GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AndroidAmazon ||
			GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AndroidNook ||
			GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AppleIOS
		) {	
		} else {
		GameManager.allowBloodEffects = GUILayout.Toggle (GameManager.allowBloodEffects, (GameManager.allowBloodEffects ? checkOn : checkOff));
		GUILayout.BeginVertical ();
		GUILayout.Label ("Blood");
		GUILayout.EndVertical ();
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.EndVertical ();
		GUILayout.Space (20);

		GUILayout.EndScrollView ();
		// Mouse End Options Server List

		GUI.DragWindow ();
	}
	
	void Controls(int id)
	{
		GobalTopButtonsNavigation ();

		// Mouse Begin Options Server List
		optionsListPosition = GUILayout.BeginScrollView(optionsListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		GUILayout.BeginVertical ();
		GUILayout.BeginHorizontal ();
		GameManager.invertLook = GUILayout.Toggle (GameManager.invertLook, (GameManager.invertLook ? checkOn : checkOff));
		GUILayout.BeginVertical ();
		GUILayout.Label ("Invert");
		GUILayout.Label ("Look");
		GUILayout.EndVertical ();

		GameManager.autoLeveling = GUILayout.Toggle (GameManager.autoLeveling, (GameManager.autoLeveling ? checkOn : checkOff));
		GUILayout.BeginVertical ();
		GUILayout.Label ("Auto");
		GUILayout.Label ("Leveling");
		GUILayout.EndVertical ();
		GUILayout.EndHorizontal ();
		
		GUILayout.Space (10);
		
		GUILayout.BeginHorizontal ();
		// These float fields are cast to int on the way in, and the slider result is truncated
		// back, so look and zoom sensitivity only hold whole values from 5 to 20.
		optionSensitivityMultiplier = SettingsIntSlider("Look Sensitivity", (int)optionSensitivityMultiplier, 5, 20, 210);
		optionZoomSensitivityMultiplier = SettingsIntSlider("Zoom Sensitivity", (int)optionZoomSensitivityMultiplier, 5, 20, 210);
		GUILayout.EndHorizontal ();

		GUILayout.Space (5);
		GUILayout.BeginHorizontal ();
		optionScaleMultiplier = SettingsIntSlider("Scale Menu", optionScaleMultiplier, 0, 15, 210);
		GUILayout.EndHorizontal ();
		
		GUILayout.Space (5);
		GUILayout.BeginHorizontal ();
		guiScaleOffset = SettingsIntSlider("Scale Controls", (int)guiScaleOffset, 0, 20, 210);
		GUILayout.EndHorizontal ();
		
		GUILayout.Space (5);
		GUILayout.BeginHorizontal ();
		// Control position and spacing sliders run from 0 to 1000 and are not tied to screen size
		// here.
		guiYOffset = SettingsIntSlider("Vertical Controls Position", (int)guiYOffset, 0, 1000, 210);
		GUILayout.EndHorizontal ();
		
		GUILayout.Space (5);
		GUILayout.BeginHorizontal ();
		guiXOffsetLeftSide = SettingsIntSlider("Left Controls Spacing", (int)guiXOffsetLeftSide, 0, 1000, 210);
		guiXOffsetRightSide = SettingsIntSlider("Right Controls Spacing", (int)guiXOffsetRightSide, 0, 1000, 210);
		GUILayout.EndHorizontal ();

		GUILayout.EndVertical ();
		GUILayout.Space (20);
 
		GUILayout.EndScrollView ();
		// Mouse End Options Server List

		GUI.DragWindow ();
	}
	
	void Audio(int id)
	{
		GobalTopButtonsNavigation ();

		// Mouse Begin Options Server List
		optionsListPosition = GUILayout.BeginScrollView(optionsListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		GUILayout.BeginVertical ();
		GUILayout.BeginHorizontal ();
		GameManager.allowMusic = GUILayout.Toggle (GameManager.allowMusic, (GameManager.allowMusic ? checkOn : checkOff));
		GUILayout.BeginVertical ();
		GUILayout.Label ("Allow");
		GUILayout.Label ("Music");
		GUILayout.EndVertical ();
		// These two checks run on every draw, not only on a click, so music playback stays in step
		// with allowMusic. Turning music off stops play mode; turning it on starts the song from
		// the map profile for GameManager.mapNameToDownload at the current music volume.
		if(!GameManager.allowMusic && GameSoundManager.isInPlayMode) {
			GameSoundManager.DisablePlayMode();
		}
		if(GameManager.allowMusic && !GameSoundManager.isInPlayMode) {
			GameSoundManager.PlaySound(MapManager.GetMapProfile(GameManager.mapNameToDownload).songName, GameManager.musicVolume);
		}

		// The voice chat toggle is only drawn once a voice room has been joined.
		if (GameManager.joinedVoiceRoom) {
			GameManager.allowVoiceChat = GUILayout.Toggle (GameManager.allowVoiceChat, (GameManager.allowVoiceChat ? checkOn : checkOff));
			GUILayout.BeginVertical ();
			GUILayout.Label ("Allow");
			GUILayout.Label ("Voice Chat");
			GUILayout.EndVertical ();
		}

    GUILayout.EndHorizontal ();

		GUILayout.Space (5);
		GUILayout.BeginHorizontal ();
    // Volumes range from 0 to 1 and are written back to GameManager on every draw, so a drag
    // updates them continuously.
    GameManager.soundVolume = SettingsFloatSlider("Effects Volume", GameManager.soundVolume, 0f, 1f, 210);
		GameManager.musicVolume = SettingsFloatSlider("Music Volume", GameManager.musicVolume, 0f, 1f, 210);
		GUILayout.EndHorizontal ();

    GUILayout.Space (5);
    GUILayout.BeginHorizontal();
    GameManager.voiceVolume = SettingsFloatSlider("Voice Volume", GameManager.voiceVolume, 0f, 1f, 210);
    GUILayout.EndHorizontal();

		GUILayout.EndVertical ();
		GUILayout.Space (20);
 
		GUILayout.EndScrollView ();
		// Mouse End Options Server List

		GUI.DragWindow ();
	}
	
	/// <summary>
	/// The bar width is val scaled by 199 and clamped, so 0.5 gives a width of 99.5, and values
	/// below 0 or above 1 give 0 or the full 199.
	/// </summary>
	void DrawSliderOverlay(Rect rect, float val) {
		rect.width = Mathf.Clamp (val * 199, 0, 199);
		GUI.DrawTexture(rect, greenBar);
	}
	
	/// <summary>
	/// Draws steps + 1 one-pixel ticks spread over 196 pixels starting at margin + 5; with steps =
	/// 4 the ticks land at offsets 5, 54, 103, 152 and 201.
	/// </summary>
	void DrawMarker(float y, int steps) {
		var pos = new Rect (margin, y + 2, 1, 5);
		for (int i = 0 ; i <= steps; i++) {
			float percent = (float)i;
			percent /= (float)steps;
			pos.x = margin + 5 + (percent * 196);
			GUI.DrawTexture(pos, whiteMarker);
		}
	}
	
	// Custom Settings Slider
	private float SettingsFloatSlider(string name, float v, float vmin, float vmax, int sliderSize)
	{
		// The name label sits above the slider. If the slider is not moved, the value passed in is
		// returned unchanged.
		GUILayout.BeginHorizontal ();
		GUILayout.BeginVertical ();
		GUILayout.Label (name);
		v = GUILayout.HorizontalSlider(v, vmin, vmax, GUILayout.Width(sliderSize));
		GUILayout.EndVertical ();
		GUILayout.EndHorizontal ();

		return v;
	}
	
	// Custom Settings Slider
	private int SettingsIntSlider(string name, int v, int vmin, int vmax, int sliderSize)
	{
		GUILayout.BeginHorizontal ();
		GUILayout.BeginVertical ();
		GUILayout.Label (name);
		// The cast to int truncates, so a slider at 12.7 returns 12, and the value only reaches
		// the next whole number once the thumb passes it.
		v = (int)GUILayout.HorizontalSlider((float)v, (float)vmin, (float)vmax, GUILayout.Width(sliderSize));
		GUILayout.EndVertical ();
		GUILayout.EndHorizontal ();

		return v;
	}
	#endregion

	void MyServerList(int id)
	{
		GobalTopButtonsNavigation ();

		// Set on every draw, so the server list is treated as the non-clan view whenever this
		// window is shown.
		viewingIsClanServer = false;

		// Mouse Begin Options Server List
		serverListPosition = GUILayout.BeginScrollView(serverListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		GUILayout.BeginVertical ();

		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("REFRESH", GUILayout.Width(globalButtonWidth_2), GUILayout.Height(globalActionButtonHeight))) {
			gameManager.ListEditorRooms();
		}

		GUILayout.Space (10);

		if (GUILayout.Button ("CREATE MAP BUILDER SERVER", GUILayout.Width(globalButtonWidth_2), GUILayout.Height(globalActionButtonHeight))) {
			displayScreenType = DisplayScreenTypes.MyServerCreatorMaps;
		}



		GUILayout.EndHorizontal ();
		
		// The header shows roomLength and playersLength as they were left by the previous draw,
		// because both are recomputed further down in this same pass.
		GUILayout.Label (roomLength.ToString () + " Map Builder Servers - " + playersLength.ToString() + " Players - " + loginTitleMessage);
		
		// playersLength is reset here and then summed for each drawn room, so it only counts users
		// in rooms that have a MaxPlayers entry.
		if (roomInfoList != null) { playersLength = 0;
		foreach (RoomInfo ri in roomInfoList) {
			// Rooms without a MaxPlayers key are not drawn, but they still count toward
			// roomLength, which takes the whole list size. For example, 5 rooms with 1 missing the
			// key show 4 rows under a header of 5.
			if (ri.RoomData.ContainsKey ("MaxPlayers")) {
				GUILayout.BeginHorizontal ("box");
				// A full room shows a label instead of a JOIN button, except on the Standalone
				// target, where the full check is skipped.
				if (ri.OnlineUsers >= int.Parse (ri.RoomData ["MaxPlayers"]) && gameManager.currentBuildTarget != GameManager.BuildTargetTypes.Standalone) {
					// Server is Full
					GUILayout.Label ("Full Game", GUILayout.Width (70));
				} else if (!GameManager._thisVersionIsPremium && ri.RoomData ["MapID"] == "Zombie Island") {
					// Upgrade to Premium Button
					GUILayout.BeginVertical ();
					// In builds that are not premium, the JOIN button for the one named map opens
					// the upgrade screen instead of joining.
					if (GUILayout.Button ("JOIN", GUILayout.Width (70), GUILayout.Height (globalButtonHeight))) {
						displayScreenType = DisplayScreenTypes.UpgradeToPremium;
					}
					GUILayout.EndVertical ();
				} else {
					// OPEN SERVER
					// JOIN SERVER
					// Joining Level
					
					if (GUILayout.Button ("JOIN", GUILayout.Width (70), GUILayout.Height (globalButtonHeight))) {
						// Load Editor Scene
						assetBundleSceneLoader.LoadScene (MapManager.GetMapProfile(ri.RoomData["MapID"]).sceneName, "EditorLoaded");

						// Along with the scene load, JOIN records the map ID, the room ID and the
						// game mode, which GameMode stores as the enum's integer. It then sets the
						// title to Loading and switches to the loading screen.
						GameManager.mapNameToDownload = MapManager.GetMapProfile(ri.RoomData["MapID"]).mapID;
						gameManager.roomNameToJoin = ri.Id;
						GameManager.currentGameMode = (GameManager.GameModeTypes)int.Parse(ri.RoomData["GameMode"]);
						loginTitleMessage = "Loading";
						displayScreenType = DisplayScreenTypes.LoadingMapProcessingScreen;
					}
				}
				
				// Begin inner layout for Server List
				GUILayout.BeginVertical ();
				GUILayout.Space (4);
				
				GUILayout.BeginHorizontal ();
				
				playersLength += ri.OnlineUsers;
				
				GameInfoLabel (ri.OnlineUsers + " / " + ri.RoomData["MaxPlayers"], 65, (GameManager.GameModeTypes)(int.Parse(ri.RoomData["GameMode"])));
				
				// A room with an empty ServerName is listed under its room ID instead.
				if (ri.RoomData ["ServerName"] != string.Empty) {
					GameInfoLabel (ri.RoomData ["ServerName"], 145, (GameManager.GameModeTypes)(int.Parse(ri.RoomData["GameMode"])));
				} else {
					GameInfoLabel (string.Empty + ri.Id, 145, (GameManager.GameModeTypes)(int.Parse(ri.RoomData["GameMode"])));
				}
				
				GameInfoLabel (GameManager.GameModeStringTypes [int.Parse (ri.RoomData ["GameMode"])], 160, (GameManager.GameModeTypes)(int.Parse(ri.RoomData["GameMode"])));
				
				GUILayout.EndHorizontal ();
				
				GUILayout.BeginHorizontal ();
				if (ri.RoomData ["CurrentPing"] != null && ri.RoomData ["CurrentPing"] != string.Empty) {
					GameInfoLabel ("Ping: " + ri.RoomData ["CurrentPing"], 65, GameManager.GameModeTypes.NONE);
				} else {
					GameInfoLabel (string.Empty, 65, GameManager.GameModeTypes.NONE);
				}
				
				// Begin Check for Clan Server
				bool showPlayerName = false;
				// Clan ownership is stored as the exact string "True". When it is set, the clan
				// tag and name fill the creator column, and showPlayerName causes the creator ID
				// below to be skipped.
				if (ri.RoomData.ContainsKey ("BelongsToCreatorsClan") && ri.RoomData ["BelongsToCreatorsClan"] == "True") {
					// Clan Creator
					GameInfoLabel (ri.RoomData ["BelongsToClanTag"] + " " + ri.RoomData ["BelongsToClanName"] + string.Empty, 145, GameManager.GameModeTypes.NONE);
					showPlayerName = true;
				}
				
				if (!showPlayerName) {
					if (ri.RoomData ["ServerCreator"] != null && ri.RoomData ["ServerCreator"] != string.Empty) {
						tempPlayerID = ri.RoomData["ServerCreator"];
						// Both fixed substrings are removed wherever they occur in the creator ID
						// before it is shown. tempPlayerID is a field reused for each room.
						tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
						tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
						GameInfoLabel (tempPlayerID, 145, GameManager.GameModeTypes.NONE);
					} else {
						GameInfoLabel (string.Empty, 145, GameManager.GameModeTypes.NONE);
					}
				}
				
				GameInfoLabel (ri.RoomData ["MapID"], 160, GameManager.GameModeTypes.NONE);
				
				GUILayout.EndHorizontal ();
				// End inner layout for Server List
				
				GUILayout.EndVertical ();
				
				GUILayout.EndHorizontal ();
				// globalButtonSpacer adds a gap between room rows.
				GUILayout.Space (globalButtonSpacer);
			}
		}
		roomLength = roomInfoList.Count;
		}

		GUILayout.EndVertical ();
		GUILayout.EndScrollView ();
		// Mouse End Options Server List
		
		GUI.DragWindow ();
	}
}
