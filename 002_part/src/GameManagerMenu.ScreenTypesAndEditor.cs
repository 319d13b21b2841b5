/*
 * Draws the map editor's window bodies and the premium screen for GameManagerMenu, and declares
 * the enums that choose which screen, editor window or profile action is shown. Each editor window
 * function starts with the tab row from EditorTopButtonsNavigation, whose clicks set
 * displayEditorType, then draws its own content and ends with GUI.DragWindow. Editing reads and
 * writes DragScript's static selection, text and flag fields, such as stringMoveX/Y/Z,
 * stringRotateX/Y/Z and requireMoveUpdate. Changes to the map itself are sent as requests that
 * name the object. EditorSelect and EditorMove compare GameManager.gameServerCreator with
 * yourPlayerID, and read allowEveryoneToEdit, before they draw any editing control.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public partial class GameManagerMenu : MonoBehaviour {
	
	/// <summary>
	/// Values held by displayScreenType; UpgradeToPremium's BACK button sets ServerList.
	/// </summary>
	public enum DisplayScreenTypes {
		None,
		MainMenu,
		WelcomeScreen, UpgradeToPremium,
		Deploy, NetPlayerProfile, 
		FinalScoreboard,
		Options, Controls, Audio, 
		ServerList, ServerCreatorMaps, ServerCreatorOptions,
		MyServerList, MyServerCreatorMaps, MyServerCreatorOptions,
		VoiceMenu, VoiceServerList, VoiceServerCreatorOptions,
		ChatroomScreen, DownloadingMapProcessingScreen, LoadingMapProcessingScreen, LoadingMainAssetsProcessingScreen, JoinRoomProcessingScreen,
		ClanMenu, ClanCreator, ClanList, ClanApplications, ClanMemberList, ClanProfile, RequestPlayerProfileProcessingScreen,
		LoginScreen, RegisterScreen, LoginProcessingScreen, LoginFailedRetryingScreen, DetectingAutoLoginScreen, PasswordRecoveryScreen,
		LoadingMap, NGUIClanMenu, Chatroom
	}

	/// <summary>
	/// The tab loop in EditorTopButtonsNavigation steps through this enum by integer increment from
	/// EditorMove to EditorCameras. The tabs therefore follow declaration order, and a new window
	/// must sit inside that range or the loop's bounds must change. None lies outside the range and
	/// never gets a tab.
	/// </summary>
	public enum DisplayEditorTypes {
		None,
		EditorMove, EditorList, EditorAdd, EditorCopy, EditorSelect, EditorMenu, EditorCameras,
	}
	
	public enum DisplayProfileTypes {
		None,
		Join, Report, Clan
	}
	
	/// <summary>
	/// Delete and lock controls for the selected object. A non-creator is stopped at a locked
	/// selection. Anyone but the creator is also stopped when allowEveryoneToEdit is false. Both
	/// early returns happen before BeginVertical, so they leave no layout group open.
	/// </summary>
	void EditorSelect (int id) {
		
		EditorTopButtonsNavigation ();
		
		if(DragScript.selectedObject != null && DragScript.selectedMapObject != null){
			if(DragScript.selectedMapObject.isLocked && GameManager.gameServerCreator != GameManager.yourPlayerID){
				GUILayout.Label( "Object is locked by the Map Creator.");
				return;
			}
		}
		
		if(!GameManager.allowEveryoneToEdit && GameManager.gameServerCreator != GameManager.yourPlayerID){
			GUILayout.Label( "Only the Map Creator can Edit this Map.");
			return;
		}
		

		GUILayout.BeginVertical ();
		GUILayout.Space (5); //start menu 0,0, then wherever you space down.
		
		if(DragScript.selectedObject != null && DragScript.selectedMapObject != null){
			GUILayout.BeginHorizontal ();
			{
				
				// These are shared fields, not locals, so the 34-pixel size stays in them for any
				// later control that reads them, until something assigns them again.
				globalButtonWidth_assigned = 34;
				globalButtonHeight_assigned = 34;
				
				// DELETE OBJECT
				if(!DragScript.selectedMapObject.isLocked){
					// Only an unlocked object gets a Delete button. The else branch's 45-pixel
					// space matches this button's width, so the lock button keeps the same x
					// position in both cases.
					if (GUILayout.Button("Delete",  GUILayout.Width(45),GUILayout.Height(globalButtonHeight_assigned) )) {
						// The removal request names the object by its GameObject name, which is
						// also the key EditorCopy uses to look it up in GameManager.mapObjects.
						gameManager.RequestRemoveMapObject(DragScript.selectedObject.name);
					}
				}
				else{
					GUILayout.Space (45);
				}
				
				GUILayout.Space (100);
				
				// LOCK / UNLOCK OBJECT
				if(GameManager.gameServerCreator == GameManager.yourPlayerID && DragScript.selectedMapObject != null){
						// Only the map creator sees this button. Its label names the opposite of
						// the current lock state, and a click requests that opposite state for the
						// object named.
						string lockUnlockButtonText;
					if(DragScript.selectedMapObject.isLocked){
						lockUnlockButtonText = "Unlock Object";
					}
					else{
						lockUnlockButtonText = "Lock Object";
					}
					if (GUILayout.Button(lockUnlockButtonText,  GUILayout.Width(150),GUILayout.Height(globalButtonHeight_assigned) )) {
						gameManager.RequestUpdateMapObjectIsLocked(DragScript.selectedObject.name, !DragScript.selectedMapObject.isLocked);
					}
				}
				
			}
			GUILayout.EndHorizontal ();
		}
		
		GUILayout.EndVertical ();
		GUI.DragWindow();
		
	}
	
	/// <summary>
	/// Each arrow requests a new object at the selected object's current position. It then shifts
	/// the typed target position by one object size along that axis and raises requireMoveUpdate.
	/// The selected object therefore moves off the copy left in its old place.
	/// </summary>
	void EditorCopy (int id) {
		
		EditorTopButtonsNavigation ();
		
		
		
		// This window checks only the lock flag, so a locked selection blocks the creator here
		// too. There is no allowEveryoneToEdit test.
		if(DragScript.selectedObject != null && DragScript.selectedMapObject != null && DragScript.selectedMapObject.isLocked == true){
			GUILayout.Label( "Object is locked by the Map Creator");
			return;
		}
		
		GUILayout.BeginVertical ();
		GUILayout.Space (5); //start menu 0,0, then wherever you space down.
		
		
		
		
		
		if(DragScript.selectedObject != null && DragScript.selectedMapObject != null && DragScript.selectedMapObject.isLocked == false){
			GUILayout.BeginHorizontal ();
			{
				globalButtonWidth_assigned = 34;
				globalButtonHeight_assigned = 34;
				
				
				GUILayout.BeginHorizontal ();
				{
					GUILayout.BeginVertical ();
					if(GUILayout.Button("<",GUILayout.Width(globalButtonWidth_assigned),GUILayout.Height(globalButtonHeight_assigned))){
						// The copy's data comes from GameManager.mapObjects, keyed by the selected
						// GameObject's name. The request passes the type, the position, only the Y
						// rotation and the lock flag.
						tempMapObject = GameManager.mapObjects[DragScript.selectedObject.name];
						gameManager.RequestAddMapObjectDetailed(tempMapObject.objectType, tempMapObject.moTransform.position.x, tempMapObject.moTransform.position.y, tempMapObject.moTransform.position.z, tempMapObject.moTransform.eulerAngles.y, tempMapObject.isLocked);
						// UPDATE THE DISPLAYED OBJECT X
						if((int)DragScript.selectedTransform.eulerAngles.y == 0 || (int)DragScript.selectedTransform.eulerAngles.y == 180 ){
							// stringMoveX must hold a number here, or float.Parse throws. The
							// parsed value is truncated to int. The yaw is also truncated, so only
							// 0, 90, 180 and 270 match. Example: text "10", bounds size (4, 2, 6)
							// and yaw 90 give 10 - Round(6) = "4". Any other yaw leaves the text
							// as it is but still raises requireMoveUpdate.
							DragScript.stringMoveX = ((int)float.Parse(DragScript.stringMoveX) - (int)System.Math.Round(DragScript.selectedObjectBounds.size.x)).ToString();
						}
						else if((int)DragScript.selectedTransform.eulerAngles.y == 90 || (int)DragScript.selectedTransform.eulerAngles.y == 270 ){
							DragScript.stringMoveX = ((int)float.Parse(DragScript.stringMoveX) - (int)System.Math.Round(DragScript.selectedObjectBounds.size.z)).ToString();
						}
						DragScript.requireMoveUpdate = true;
					}
					GUILayout.Label("X");
					GUILayout.EndVertical();
					GUILayout.BeginVertical ();
					if(GUILayout.Button(">",GUILayout.Width(globalButtonWidth_assigned),GUILayout.Height(globalButtonHeight_assigned))){
						tempMapObject = GameManager.mapObjects[DragScript.selectedObject.name];
						gameManager.RequestAddMapObjectDetailed(tempMapObject.objectType, tempMapObject.moTransform.position.x, tempMapObject.moTransform.position.y, tempMapObject.moTransform.position.z, tempMapObject.moTransform.eulerAngles.y, tempMapObject.isLocked);
						// UPDATE THE DISPLAYED OBJECT X
						if((int)DragScript.selectedTransform.eulerAngles.y == 0 || (int)DragScript.selectedTransform.eulerAngles.y == 180 ){
							// This mirrors the "<" branch with the step added: "10" at yaw 0 with
							// a bounds x size of 4 becomes "14".
							DragScript.stringMoveX = ((int)float.Parse(DragScript.stringMoveX) + (int)System.Math.Round(DragScript.selectedObjectBounds.size.x)).ToString();
						}
						else if((int)DragScript.selectedTransform.eulerAngles.y == 90 || (int)DragScript.selectedTransform.eulerAngles.y == 270 ){
							DragScript.stringMoveX = ((int)float.Parse(DragScript.stringMoveX) + (int)System.Math.Round(DragScript.selectedObjectBounds.size.z)).ToString();
						}
						DragScript.requireMoveUpdate = true;
					}
					GUILayout.Label("Copy");
					GUILayout.EndVertical();
				}
				GUILayout.EndHorizontal ();
				
				
				GUILayout.Space (60);
				
				GUILayout.BeginHorizontal ();
				{
					GUILayout.BeginVertical ();
					// The Y buttons step by bounds.size.y whatever the yaw, and this step is not
					// rounded. The text can therefore gain a fraction: "5" minus a size of 2.5
					// gives "2.5".
					if(GUILayout.Button("<",GUILayout.Width(globalButtonWidth_assigned),GUILayout.Height(globalButtonHeight_assigned))){
						tempMapObject = GameManager.mapObjects[DragScript.selectedObject.name];
						gameManager.RequestAddMapObjectDetailed(tempMapObject.objectType, tempMapObject.moTransform.position.x, tempMapObject.moTransform.position.y, tempMapObject.moTransform.position.z, tempMapObject.moTransform.eulerAngles.y, tempMapObject.isLocked);
						// UPDATE THE DISPLAYED OBJECT Y
						DragScript.stringMoveY = ((int)float.Parse(DragScript.stringMoveY) - DragScript.selectedObjectBounds.size.y).ToString();
						DragScript.requireMoveUpdate = true;
					}
					GUILayout.Label("Y");
					GUILayout.EndVertical();
					GUILayout.BeginVertical ();
					if(GUILayout.Button(">",GUILayout.Width(globalButtonWidth_assigned),GUILayout.Height(globalButtonHeight_assigned))){
						tempMapObject = GameManager.mapObjects[DragScript.selectedObject.name];
						gameManager.RequestAddMapObjectDetailed(tempMapObject.objectType, tempMapObject.moTransform.position.x, tempMapObject.moTransform.position.y, tempMapObject.moTransform.position.z, tempMapObject.moTransform.eulerAngles.y, tempMapObject.isLocked);
						// UPDATE THE DISPLAYED OBJECT Y
						DragScript.stringMoveY = ((int)float.Parse(DragScript.stringMoveY) + DragScript.selectedObjectBounds.size.y).ToString();
						DragScript.requireMoveUpdate = true;
					}
					GUILayout.Label("Copy");
					GUILayout.EndVertical();
				}
				GUILayout.EndHorizontal ();
				
				
				GUILayout.Space (60);
				
				
				GUILayout.BeginHorizontal ();
				{
					GUILayout.BeginVertical ();
					if(GUILayout.Button("<",GUILayout.Width(globalButtonWidth_assigned),GUILayout.Height(globalButtonHeight_assigned))){
						tempMapObject = GameManager.mapObjects[DragScript.selectedObject.name];
						gameManager.RequestAddMapObjectDetailed(tempMapObject.objectType, tempMapObject.moTransform.position.x, tempMapObject.moTransform.position.y, tempMapObject.moTransform.position.z, tempMapObject.moTransform.eulerAngles.y, tempMapObject.isLocked);
						// UPDATE THE DISPLAYED OBJECT Z
						if((int)DragScript.selectedTransform.eulerAngles.y == 0 || (int)DragScript.selectedTransform.eulerAngles.y == 180 ){
							// Z mirrors X with the sizes swapped: the z size at yaw 0 or 180, and
							// the x size at 90 or 270.
							DragScript.stringMoveZ = ((int)float.Parse(DragScript.stringMoveZ) - (int)System.Math.Round(DragScript.selectedObjectBounds.size.z)).ToString();
						}
						else if((int)DragScript.selectedTransform.eulerAngles.y == 90 || (int)DragScript.selectedTransform.eulerAngles.y == 270 ){
							DragScript.stringMoveZ = ((int)float.Parse(DragScript.stringMoveZ) - (int)System.Math.Round(DragScript.selectedObjectBounds.size.x)).ToString();
						}
						DragScript.requireMoveUpdate = true;
					}
					GUILayout.Label("Z");
					GUILayout.EndVertical();
					GUILayout.BeginVertical ();
					if(GUILayout.Button(">",GUILayout.Width(globalButtonWidth_assigned),GUILayout.Height(globalButtonHeight_assigned))){
						tempMapObject = GameManager.mapObjects[DragScript.selectedObject.name];
						gameManager.RequestAddMapObjectDetailed(tempMapObject.objectType, tempMapObject.moTransform.position.x, tempMapObject.moTransform.position.y, tempMapObject.moTransform.position.z, tempMapObject.moTransform.eulerAngles.y, tempMapObject.isLocked);
						// UPDATE THE DISPLAYED OBJECT Z
						if((int)DragScript.selectedTransform.eulerAngles.y == 0 || (int)DragScript.selectedTransform.eulerAngles.y == 180 ){
							DragScript.stringMoveZ = ((int)float.Parse(DragScript.stringMoveZ) + (int)System.Math.Round(DragScript.selectedObjectBounds.size.z)).ToString();
						}
						else if((int)DragScript.selectedTransform.eulerAngles.y == 90 || (int)DragScript.selectedTransform.eulerAngles.y == 270 ){
							DragScript.stringMoveZ = ((int)float.Parse(DragScript.stringMoveZ) + (int)System.Math.Round(DragScript.selectedObjectBounds.size.x)).ToString();
						}
						DragScript.requireMoveUpdate = true;
					}
					GUILayout.Label("Copy");
					GUILayout.EndVertical();
				}
				GUILayout.EndHorizontal ();
				
				GUILayout.Space (60);
				
			}
			GUILayout.EndHorizontal ();
		}
		
		
		GUILayout.EndVertical ();
		GUI.DragWindow();
		
		
		
		
	}
	
	
	/// <summary>
	/// The catalog from MapObjectsManager.itemsDictionary is listed in a scroll view. Its offset,
	/// editorListPosition, is also used by EditorList, so both tabs share one scroll position.
	/// </summary>
	void EditorAdd (int id) {
		
		EditorTopButtonsNavigation ();
		
		GUILayout.BeginVertical ();
		
		editorListPosition = GUILayout.BeginScrollView(editorListPosition, false, true, GUILayout.Height(globalScrollableAreaHeight)  );
		
		AddMapObjectListDisplay(MapObjectsManager.itemsDictionary);
		
		
		GUILayout.EndVertical ();
		
		GUILayout.EndScrollView ();
		
		GUI.DragWindow();
		
		
	}
	
	/// <summary>
	/// Two string fields drive a browser with three views. With neither field set, it shows
	/// category buttons. With only a subcategory set, it shows BACK and that subcategory's entries.
	/// With a category set, it shows BACK. In every view, the loop below then lists the items whose
	/// categoryType equals the category.
	/// </summary>
	void AddMapObjectListDisplay (Dictionary<string, MapObject> passedItemsDictionary ) {
		GUILayout.BeginVertical ();
		if(mapObjectListDisplayByCategory == string.Empty && mapObjectListDisplayBySubCategory == string.Empty){
			if (GUILayout.Button("Containers",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight) )) {
				mapObjectListDisplayByCategory = "Containers";
				mapObjectListDisplayALL = false;
			}
			if (GUILayout.Button("Street",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight) )) {
				mapObjectListDisplayByCategory = "Street";
				mapObjectListDisplayALL = false;
			}
			if (GUILayout.Button("Concrete",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight) )) {
				mapObjectListDisplayByCategory = "Concrete";
				mapObjectListDisplayALL = false;
			}
			if (GUILayout.Button("Concrete Striped",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight))) {
				// The button text and the category key can differ. The key must equal
				// MapObject.categoryType exactly, and here it has no space.
				mapObjectListDisplayByCategory = "ConcreteStriped";
				mapObjectListDisplayALL = false;
			}
			if (GUILayout.Button("Tiles Gray",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight)) ) {
				mapObjectListDisplayByCategory = "TilesGray";
				mapObjectListDisplayALL = false;
			}
			if (GUILayout.Button("Tiles Black",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight)) ) {
				mapObjectListDisplayByCategory = "TilesBlack";
				mapObjectListDisplayALL = false;
			}
			if (GUILayout.Button("Terrain",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight)) ) {
				mapObjectListDisplayByCategory = "Terrain";
				mapObjectListDisplayALL = false;
			}
		}
		else if(mapObjectListDisplayByCategory == string.Empty){
			// This view needs a subcategory without a category. None of the buttons in this method
			// sets mapObjectListDisplayBySubCategory. BACK clears both fields and returns to the
			// category buttons.
			if (GUILayout.Button("BACK",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight)) ) {
				mapObjectListDisplayByCategory = string.Empty;
				mapObjectListDisplayBySubCategory = string.Empty;
				mapObjectListDisplayALL = false;
			}
			// GameMechanics is the only subcategory with entries; any other value shows only BACK.
			switch(mapObjectListDisplayBySubCategory){
				case "GameMechanics":
					if (GUILayout.Button("CTP Capture Points",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight) )) {
						// Choosing this entry sets a category while the subcategory stays set, so
						// the category branch is taken from then on. Its BACK clears both fields.
						mapObjectListDisplayByCategory = "CapturePoints";
						mapObjectListDisplayALL = false;
					}
				break;
			}
		}
		else{
			if (GUILayout.Button("BACK",GUILayout.Width(470),GUILayout.Height(globalActionButtonHeight) )) {
				mapObjectListDisplayByCategory = string.Empty;
				mapObjectListDisplayBySubCategory = string.Empty;
				mapObjectListDisplayALL = false;
			}
		}
		// listCounter restarts on each call and counts only the items shown. The numbers are
		// positions in the filtered list, not catalog IDs.
		listCounter = 0;
		foreach (KeyValuePair<string, MapObject> item in passedItemsDictionary) {
			// mapObjectListDisplayALL bypasses the category filter and lists the whole dictionary.
			// Every button in this method sets it back to false.
			if(mapObjectListDisplayByCategory == item.Value.categoryType || mapObjectListDisplayALL == true){
				++listCounter;
				GUILayout.BeginHorizontal("box",GUILayout.Width(210));
				string tempName = item.Value.moGameObject.name;
				if (GUILayout.Button( "" + listCounter + " ADD", GUILayout.Width(75),GUILayout.Height(globalButtonHeight))) {
					// This request goes through the static GameManager.thisInstance, while the
					// other requests in this file go through the gameManager field. It names the
					// catalog entry by its GameObject name.
					GameManager.thisInstance.RequestAddMapObject(item.Value.moGameObject.name);
				}
				GUILayout.BeginVertical ();
				GUILayout.Space (4);
				GUILayout.BeginHorizontal ();
				MapObjectLabel ("" + tempName,215);
				GUILayout.EndHorizontal ();
				GUILayout.BeginHorizontal ();
				GUILayout.EndHorizontal ();
				GUILayout.EndVertical ();
				GUILayout.EndHorizontal ();
				GUILayout.Space (globalButtonSpacer);
			}
		}
		
		GUILayout.EndVertical ();
	}
	
	
	/// <summary>
	/// mapObjectList is rebuilt from GameManager.mapObjects on every call, so added and removed
	/// objects show without a separate refresh. The order follows the dictionary's enumeration.
	/// </summary>
	void EditorList (int id) {
		
		EditorTopButtonsNavigation ();
		
		GUILayout.BeginVertical ();
		
		
		editorListPosition = GUILayout.BeginScrollView(editorListPosition, false, true, GUILayout.Height(globalScrollableAreaHeight)  );
		
		mapObjectList.Clear();
		foreach (KeyValuePair<string, MapObject> item in GameManager.mapObjects) {
			mapObjectList.Add(item.Value);
		}
		
		MapObjectListDisplay(mapObjectList);
		
		
		
		GUILayout.EndVertical ();
		
		GUILayout.EndScrollView ();
		
		GUI.DragWindow();
		
	}
	
	void MapObjectListDisplay (List<MapObject> passedMapObjectList ) {
		GUILayout.BeginVertical ();
		
		listCounter = 0;
		foreach (MapObject item in passedMapObjectList) {
			++listCounter;
			GUILayout.BeginHorizontal("box",GUILayout.Width(210));
			string tempID = item.objectID;
			
			if (GUILayout.Button( "" + " Select", GUILayout.Width(105),GUILayout.Height(globalButtonHeight))) {
				// This window never sets DragScript's selection itself. It broadcasts SelectObject
				// to the object and its children.
				item.moGameObject.BroadcastMessage("SelectObject");
			}
			
			GUILayout.BeginVertical ();
			GUILayout.Space (4);
			GUILayout.BeginHorizontal ();
			MapObjectLabel (item.objectName,215);
			GUILayout.EndHorizontal ();
			GUILayout.BeginHorizontal ();
			MapObjectLabel ("[ID: " + tempID +  "]",175);
			GUILayout.EndHorizontal ();
			GUILayout.EndVertical ();
			GUILayout.EndHorizontal ();
			GUILayout.Space (globalButtonSpacer);
		}
		GUILayout.EndVertical ();
	}
	
	void MapObjectLabel (string passedLabel,int passedWidth) {
		GUILayout.Label (passedLabel,GUILayout.Width(passedWidth));
	}
	
	/// <summary>
	/// Frames an editor window like the menu frames, with the editor skin and no background: the
	/// editor's GUI.matrix anchors it at the top-left of the play view.
	/// </summary>
	void EditorWindowGUI (GUI.WindowFunction passedWindowFunction) {
		GUI.skin = editorMenuSkin;
		// The rectangle is reset to 480x320 at the origin before every GUI.Window call, so the
		// position a drag returns is replaced on the next call.
		loginWindowRect = new Rect(0, 0, 480, 320);
		loginWindowRect = GUI.Window(999, loginWindowRect, passedWindowFunction, string.Empty);
	}
	
	/// <summary>
	/// One tab per editor window; the open one is drawn green.
	/// </summary>
	void EditorTopButtonsNavigation () {
		GUILayout.BeginArea(globalTopNavigationRect);
		GUILayout.BeginHorizontal();
		// Tab labels come from the enum names: "EditorCameras" becomes "CAMERAS".
		for(DisplayEditorTypes editorType = DisplayEditorTypes.EditorMove; editorType <= DisplayEditorTypes.EditorCameras; editorType++){
			GUI.contentColor = displayEditorType == editorType ? ColorsCustom.greenBright : Color.white;
			if (GUILayout.Button(editorType.ToString().Replace("Editor", string.Empty).ToUpper(), GUILayout.Width(editorTopNavigationButtonWidth_7), GUILayout.Height(globalTopNavigationButtonHeight))) {
				displayEditorType = editorType;
			}
		}
		// contentColor is global IMGUI state. Resetting it after the loop keeps the window's later
		// controls from being tinted green.
		GUI.contentColor = Color.white;
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Typed position and rotation of the selected object, the axes a mouse drag may move along and
	/// whole-unit snapping. The selected object's DragScript.Update applies what is typed.
	/// </summary>
	void EditorMove (int id) {
		
		EditorTopButtonsNavigation ();
		
		// These are the same lock and permission checks as in EditorSelect. Both returns come
		// before any layout group is opened.
		if(DragScript.selectedObject != null && DragScript.selectedMapObject != null){
			if(DragScript.selectedMapObject.isLocked && GameManager.gameServerCreator != GameManager.yourPlayerID){
				GUILayout.Label( "Object is locked by the Map Creator.");
				return;
			}
		}
		
		if(!GameManager.allowEveryoneToEdit && GameManager.gameServerCreator != GameManager.yourPlayerID){
			GUILayout.Label( "Only the Map Creator can Edit this Map.");
			return;
		}
		
		GUILayout.BeginVertical ();
		GUILayout.Space (5);
		
		// The text fields appear only when there is a selection. The drag and snap toggles below
		// are always drawn and write static DragScript flags.
		if(DragScript.selectedObject != null && DragScript.selectedMapObject != null){
			GUILayout.BeginHorizontal ();
			GUILayout.Label ("Position", GUILayout.Width(70));
			// The three position fields share requireMoveUpdate, and the rotation fields share
			// requireRotateUpdate. This window only ever sets these flags to true.
			DragScript.stringMoveX = EditorMoveField (DragScript.stringMoveX, ref DragScript.requireMoveUpdate);
			DragScript.stringMoveY = EditorMoveField (DragScript.stringMoveY, ref DragScript.requireMoveUpdate);
			DragScript.stringMoveZ = EditorMoveField (DragScript.stringMoveZ, ref DragScript.requireMoveUpdate);
			GUILayout.EndHorizontal ();
			
			GUILayout.BeginHorizontal ();
			GUILayout.Label ("Rotation", GUILayout.Width(70));
			DragScript.stringRotateX = EditorMoveField (DragScript.stringRotateX, ref DragScript.requireRotateUpdate);
			DragScript.stringRotateY = EditorMoveField (DragScript.stringRotateY, ref DragScript.requireRotateUpdate);
			DragScript.stringRotateZ = EditorMoveField (DragScript.stringRotateZ, ref DragScript.requireRotateUpdate);
			GUILayout.EndHorizontal ();
		}
		
		GUILayout.BeginHorizontal ();
		// Each toggle shows checkOn or checkOff as its own content. Its text is a separate
		// fixed-width label.
		DragScript.dragX = GUILayout.Toggle (DragScript.dragX, (DragScript.dragX ? checkOn : checkOff));
		GUILayout.Label ("Drag X", GUILayout.Width(60));
		DragScript.dragY = GUILayout.Toggle (DragScript.dragY, (DragScript.dragY ? checkOn : checkOff));
		GUILayout.Label ("Drag Y", GUILayout.Width(60));
		DragScript.dragZ = GUILayout.Toggle (DragScript.dragZ, (DragScript.dragZ ? checkOn : checkOff));
		GUILayout.Label ("Drag Z", GUILayout.Width(60));
		DragScript.snapMove = GUILayout.Toggle (DragScript.snapMove, (DragScript.snapMove ? checkOn : checkOff));
		GUILayout.Label ("Snap", GUILayout.Width(60));
		GUILayout.EndHorizontal ();
		
		GUILayout.EndVertical ();
		GUI.DragWindow();
	}
	
	// A typed change raises the passed update flag.
	string EditorMoveField (string passedText, ref bool passedRequireUpdate) {
		// The comparison is with the text passed in, so only an edit made in this call raises the
		// flag. An unchanged field returns the same string and leaves the flag as it was.
		string typedText = GUILayout.TextField (passedText, GUILayout.Width(110));
		if(typedText != passedText){
			passedRequireUpdate = true;
		}
		return typedText;
	}
	
	/// <summary>
	/// The menu and the chatroom, for devices without a Tab or Return key.
	/// </summary>
	void EditorMenu (int id) {
		
		EditorTopButtonsNavigation ();
		
		GUILayout.BeginVertical ();
		GUILayout.Space (5);
		if (GUILayout.Button("MENU", GUILayout.Width(globalButtonWidth_2), GUILayout.Height(globalActionButtonHeight))) {
			ShowMenu();
		}
		if (GUILayout.Button("CHATROOM", GUILayout.Width(globalButtonWidth_2), GUILayout.Height(globalActionButtonHeight))) {
			ShowChat();
		}
		GUILayout.EndVertical ();
		GUI.DragWindow();
	}
	
	/// <summary>
	/// The camera's draw distance and the lighting quality, stepped like the graphics options.
	/// </summary>
	void EditorCameras (int id) {
		
		EditorTopButtonsNavigation ();
		
		GUILayout.BeginVertical ();
		GUILayout.Space (5);
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))) {
			// The arrows call QualityCameraDrawDistance and QualityLighting with a direction:
			// false for back, true for forward. The labels index QualityManager's arrays with the
			// selected IDs, so those IDs must stay within the arrays or the lookup throws.
			QualityCameraDrawDistance(false);
		}
		GUILayout.BeginVertical ();
		GUILayout.Label ("DRAW DISTANCE", GUILayout.Width(140));
		GUILayout.Label (QualityManager.cameraDrawDistance[QualityManager.cameraDrawDistanceSelectedID], GUILayout.Width(140));
		GUILayout.EndVertical ();
		if (GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))) {
			QualityCameraDrawDistance(true);
		}
		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))) {
			QualityLighting(false);
		}
		GUILayout.BeginVertical ();
		GUILayout.Label ("LIGHTING", GUILayout.Width(140));
		GUILayout.Label (QualityManager.lightingQuality[QualityManager.lightingQualitySelectedID], GUILayout.Width(140));
		GUILayout.EndVertical ();
		if (GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))) {
			QualityLighting(true);
		}
		GUILayout.EndHorizontal ();
		GUILayout.EndVertical ();
		GUI.DragWindow();
	}
	
	void UpgradeToPremium (int id) {
		
		GobalTopButtonsNavigation ();

		
		
		GUILayout.Label ("Premium Users get to test Zombie Island first, before anyone else.");
		GUILayout.Space (10);
		GUILayout.Label ("By Upgrading to Premium, you are supporting this games development.");
		GUILayout.Space (10);
		
		GUILayout.BeginHorizontal ();
		
		
		// This assigns the shared width field, so the value remains for any later control that
		// reads it.
		globalButtonWidth_assigned = globalButtonWidth_2;
		//back button
		if (GUILayout.Button("BACK",GUILayout.Width(globalButtonWidth_assigned),GUILayout.Height(globalButtonHeight)) ) {		
			displayScreenType = DisplayScreenTypes.ServerList;
		}
		
		GUILayout.Space (10);
				
		if (GUILayout.Button("UPGRADE",GUILayout.Width(globalButtonWidth_assigned),GUILayout.Height(globalButtonHeight)) ) {		
			// The link comes from gameManager.premiumVersionLink and opens through
			// Application.OpenURL.
			Application.OpenURL(gameManager.premiumVersionLink);
		}
		GUILayout.EndHorizontal ();
		
		GUI.DragWindow();
		
		
		
		
		
	}
	
}
