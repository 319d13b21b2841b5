/*
 * Draws the immediate-mode GUI for the top navigation bar, the login, register and
 * password-recovery windows, the map-loading splash, and the chat and event-feed panels, and it
 * keeps the chat and event history lists that feed those panels. Buttons do not open screens
 * directly: they set displayScreenType, reset the target list's scroll position and sometimes call
 * into gameManager to fetch rooms, clan members or a login connection. ChatText and
 * MiniEventTextCompleted append to capped lists, and the window functions read back only the
 * newest rows each GUI pass. These window functions run once per GUI event, so any state they
 * change persists through fields rather than locals.
 */
using UnityEngine;
using PlayerIOClient;

public partial class GameManagerMenu : MonoBehaviour
{
    /// <summary>
    /// Window function for the top bar; its layout depends on GameManager.joinedroom. In a room it
    /// shows four buttons (menu, voice, clan, deploy) sized with the quarter width; out of a room
    /// it shows two wider buttons for game and voice server lists.
    /// </summary>
    void GlobalTopButtonsNavigationWindow(int id)
    {
        if (GameManager.joinedroom) {
            GUILayout.BeginArea(globalTopNavigationRect);
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("MENU", GUILayout.Width(globalTopNavigationButtonWidth_4), GUILayout.Height(globalTopNavigationButtonHeight))) {
                displayScreenType = DisplayScreenTypes.MainMenu;
            }
            GUILayout.Space(10);
            if (GUILayout.Button("VOICE CHAT", GUILayout.Width(globalTopNavigationButtonWidth_4), GUILayout.Height(globalTopNavigationButtonHeight))) {
                
                // On this build target voice chat is refused, and the same notice is written to
                // all three status strings so it appears in whichever status area the current
                // screen draws.
                if (gameManager.currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate)
                {
                    loginTitleMessage = "Voice Chat is for Mobile Only";
                    processingTypeMessage = "Voice Chat is for Mobile Only";
                    processingMessage = "Voice Chat is for Mobile Only";
                }
                else
                {
                    // Loads the voice prefab on demand the first time voice chat is opened, and
                    // only when a GameSettings object exists to receive the message.
                    if (LoadVoiceChatPrefab.thisInstance.loadedPrefab == null && GameObject.Find("GameSettings")) {
                        GameObject.Find("GameSettings").SendMessage("LoadVoicePrefab");
                    }
                    // An already joined voice room goes straight to its menu; otherwise the server
                    // list opens scrolled to the top, and a fresh room listing is requested so it
                    // fills in while shown.
                    if (GameManager.joinedVoiceRoom) {
                        voiceMenuListPosition = new Vector2(0, 0);
                        displayScreenType = DisplayScreenTypes.VoiceMenu;
                        showButtons = false;
                    }
                    else {
                        voiceServerListPosition = new Vector2(0, 0);
                        displayScreenType = DisplayScreenTypes.VoiceServerList;
                        gameManager.ListVoiceRooms();
                    }
                }
            }
            GUILayout.Space(10);
            // CLAN MENU
            if (GUILayout.Button("CLAN", GUILayout.Width(globalTopNavigationButtonWidth_4), GUILayout.Height(globalTopNavigationButtonHeight))) {
                // Clan member and extended profile requests are sent before the screen switches,
                // so their replies can arrive while the clan menu is already showing.
                GameManager.thisInstance.RequestClanMembersListOnline(GameManager.yourClanID);
                GameManager.thisInstance.RequestExtendedPlayerProfile(GameManager.yourPlayerID);
                displayScreenType = DisplayScreenTypes.ClanMenu;
                showButtons = false;
            }
            GUILayout.Space(10);
            if (GUILayout.Button("DEPLOY", GUILayout.Width(globalTopNavigationButtonWidth_4), GUILayout.Height(globalTopNavigationButtonHeight)))
            {
                // While the final scoreboard is up, DEPLOY shows the scoreboard instead of the
                // deploy list; both paths reset the shared deployListPosition to the top.
                if (gameManager.showingFinalScoreboard)
                {
                    deployListPosition = new Vector2(0, 0);
                    displayScreenType = DisplayScreenTypes.FinalScoreboard;
                    showButtons = false;
                }
                else {
                    deployListPosition = new Vector2(0, 0);
                    displayScreenType = DisplayScreenTypes.Deploy;
                    showButtons = false;
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
        else {
            GUILayout.BeginArea(globalTopNavigationRect);
            GUILayout.BeginHorizontal();
            // The extra 5 pixels are added to each of the two buttons in this layout, separated by
            // a 3-pixel gap.
            if (GUILayout.Button("GAME SERVERS", GUILayout.Width(globalTopNavigationButtonWidth_2 + 5), GUILayout.Height(globalTopNavigationButtonHeight))) {
                serverListPosition = new Vector2(0, 0);
                displayScreenType = DisplayScreenTypes.ServerList;
                gameManager.ListRooms();
            }
            GUILayout.Space(3);
            if (GUILayout.Button("VOICE CHAT SERVERS", GUILayout.Width(globalTopNavigationButtonWidth_2 + 5), GUILayout.Height(globalTopNavigationButtonHeight))) {
                
                if (gameManager.currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate)
                {
                    loginTitleMessage = "Voice Chat is for Mobile Only";
                    processingTypeMessage = "Voice Chat is for Mobile Only";
                    processingMessage = "Voice Chat is for Mobile Only";    
                }
                else {
                    if (LoadVoiceChatPrefab.thisInstance.loadedPrefab == null && GameObject.Find("GameSettings")) {
                        GameObject.Find("GameSettings").SendMessage("LoadVoicePrefab");
                    }
                    // Unlike the in-room branch, this path leaves showButtons unchanged when
                    // switching to the voice menu.
                    if (GameManager.joinedVoiceRoom) {
                        voiceMenuListPosition = new Vector2(0, 0);
                        displayScreenType = DisplayScreenTypes.VoiceMenu;
                    }
                    else {
                        voiceServerListPosition = new Vector2(0, 0);
                        displayScreenType = DisplayScreenTypes.VoiceServerList;
                        gameManager.ListVoiceRooms();
                    }
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
    }

    /// <summary>
    /// Draws the login background at a fixed 480 by 320 and hosts the given window function as
    /// window id 999. The rect is rebuilt at the origin with the passed size on every call before
    /// GUI.Window returns it.
    /// </summary>
    void LoginMenuWindowGUI(int loginWindowWidth, int loginWindowHeight, GUI.WindowFunction passedWindowFunction) {
        GUI.skin = loginSkin;
        GUI.DrawTexture(new Rect(0, 0, 480, 320), loginMenuBG);
        loginWindowRect = new Rect(0, 0, loginWindowWidth, loginWindowHeight);
        loginWindowRect = GUI.Window(999, loginWindowRect, passedWindowFunction, "");
    }

    /// <summary>
    /// Draws the map-loading splash directly, without a window. The passed width, height and window
    /// function are not read here.
    /// </summary>
    void LoadingMapWindowGUI(int loginWindowWidth, int loginWindowHeight, GUI.WindowFunction passedWindowFunction) {
        GUI.skin = titleMenuSkin;
        // A 2048-square black texture offset by -1024 covers well beyond the 480 by 320 layout in
        // every direction, hiding anything drawn behind it.
        GUI.DrawTexture(new Rect(-1024, -1024, 2048, 2048), bgBlack);
        GUI.DrawTexture(new Rect(0, 40, 480, 240), loadingMapLogo);
        GUI.contentColor = ColorsCustom.cyanBright;
        // Each label is 800 wide starting at -160, so its centre sits at x 240, the middle of the
        // 480-wide layout. The mode name is found by casting the current game mode enum to an
        // index into GameModeStringTypes.
        GUI.Label(new Rect(-160, 0, 800, 35), GameManager.GameModeStringTypes[(int)GameManager.currentGameMode]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect(-160, 35, 800, 35), MapManager.GetMapProfile(GameManager.mapNameToDownload).mapName);
        GUI.contentColor = ColorsCustom.cyanBright;
        GUI.Label(new Rect(-160, 250, 800, 35), processingTypeMessage);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect(-160, 285, 800, 35), processingMessage);
    }

    void LoadingMapProcessingScreen(int id)
    {
        
    }
    
    /// <summary>
    /// Shows only the newest chat rows: count starts at the list size and drops by one per entry,
    /// so an entry is drawn once the rows from it to the end number at most linesToDisplay. With 20
    /// entries and linesToDisplay 5, indices 15 to 19 are drawn.
    /// </summary>
    void GlobalChatWindow(int id) {
        if (!GameManager.joinedroom) return;
        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        int count = entries.Count;
        foreach (ChatEntry entry in entries) {
            if (count <= linesToDisplay) {
                GUILayout.BeginHorizontal();
                // Colour depends only on whether the entry is the local player's: cyan for others
                // and green for own. The newest-entry check picks the same colour in both of its
                // branches.
                if (!entry.mine) {
                    if (entry == entries[entries.Count - 1]) {
                        GUI.contentColor = ColorsCustom.cyanBright;
                        GUILayout.Box(entry.text);
                        GUI.contentColor = Color.white;
                    }
                    else {
                        GUI.contentColor = ColorsCustom.cyanBright;
                        GUILayout.Box(entry.text);
                        GUI.contentColor = Color.white;
                    }
                }
                else {
                    if (entry == entries[entries.Count - 1]) {
                        GUI.contentColor = ColorsCustom.greenBright;
                        GUILayout.Box(entry.text);
                        GUI.contentColor = Color.white;
                    }
                    else {
                        GUI.contentColor = ColorsCustom.greenBright;
                        GUILayout.Box(entry.text);
                        GUI.contentColor = Color.white;
                    }
                }
                GUILayout.EndHorizontal();
            }
            count--;
        }
        GUILayout.EndScrollView();
    }

    /// <summary>
    /// Records a chat line for display and stamps lastChatTime with the current time. Every
    /// occurrence of the two substrings is removed wherever it appears, even inside longer words,
    /// so "simpletons" becomes "tons".
    /// </summary>
    public void ChatText(string str, bool own) {
        lastChatTime = Time.time;
        string newString = str;
        newString = newString.Replace("simple", "");
        newString = newString.Replace("kong", "");
        ChatEntry entry = new ChatEntry();
        entry.text = newString;
        entry.mine = own;
        entries.Add(entry);
        // Keeps at most 50 entries by dropping the oldest once the 51st is added, so the list
        // stays bounded however much chat arrives.
        if (entries.Count > 50) {
            entries.RemoveAt(0);
        }
        // An oversized y scroll value pushes the view to its bottom on the next draw, because the
        // scroll view limits the offset to its content, which brings the newest line into view.
        scrollPosition.y = 1000000;
    }
    /// <summary>
    /// Event-feed counterpart of GlobalChatWindow, but its test is strictly less than
    /// linesToDisplay. With 20 entries and linesToDisplay 5, only indices 16 to 19 are drawn.
    /// </summary>
    void MiniEventWindow(int id) {
        if (!GameManager.joinedroom) return;
        miniEventScrollPosition = GUILayout.BeginScrollView(miniEventScrollPosition);
        int count = miniEventEntries.Count;
        foreach (ChatEntry entry in miniEventEntries) {
            if (count < linesToDisplay) {
                GUILayout.BeginHorizontal();
                // Picks the text colour from the entry type; a type with no case here keeps
                // whatever colour is current. Content colour is put back to white after each box
                // so later GUI is unaffected.
                switch (entry.entryType)
                {
                    case ChatEntry.EntryTypes.None:
                        GUI.contentColor = Color.white;
                        break;
                    case ChatEntry.EntryTypes.MyKill:
                        GUI.contentColor = ColorsCustom.greenBright;
                        break;
                    case ChatEntry.EntryTypes.MyDeath:
                        GUI.contentColor = Color.yellow;
                        break;
					case ChatEntry.EntryTypes.AllyKill:
						GUI.contentColor = ColorsCustom.cyanBright;
						break;
					case ChatEntry.EntryTypes.EnemyKill:
						GUI.contentColor = ColorsCustom.redBright;
						break;
                }
                GUILayout.Box(entry.text);
                GUI.contentColor = Color.white;
                GUILayout.EndHorizontal();
            }
            count--;
        }
        GUILayout.EndScrollView();
    }

    /// <summary>
    /// Convenience overload that records an event with the None type, which draws in white.
    /// </summary>
    public void MiniEventText(string str, bool own) {
        MiniEventTextCompleted(str, own, ChatEntry.EntryTypes.None);
        }
    /// <summary>
    /// Same flow as ChatText but writes to the event list, the event scroll position and
    /// lastEventTime, and also stores the entry type that MiniEventWindow uses for colouring.
    /// </summary>
    public void MiniEventTextCompleted(string str, bool own, ChatEntry.EntryTypes passedEntryType)
    {
        lastEventTime = Time.time;
        string newString = str;
        newString = newString.Replace("simple", "");
        newString = newString.Replace("kong", "");
        ChatEntry entry = new ChatEntry();
        entry.text = newString;
        entry.mine = own;
        entry.entryType = passedEntryType;
        miniEventEntries.Add(entry);

        if (miniEventEntries.Count > 50) {
            miniEventEntries.RemoveAt(0);
        }
        miniEventScrollPosition.y = 1000000;
    }

    /// <summary>
    /// Full chat window used inside a room, with a text input, close and send buttons, and the
    /// newest rows of the shared chat list.
    /// </summary>
    void ChatroomScreen(int id) {
        GobalTopButtonsNavigation();
        GobalTopButtonsNavigation();

        // The control name lets focus be set or tested by name for the chat input.
        GUI.SetNextControlName("chatTextInputField");
        chatTextInputField = GUILayout.TextField(chatTextInputField);
        GUILayout.Space(15);
        GUILayout.BeginHorizontal();
        // CLOSE appears only while the player is alive. When it is absent, SEND MESSAGE takes the
        // single full width.
        if (gameManager.playerIsAlive) {
            globalButtonWidth_assigned = globalButtonWidth_2;
            if (GUILayout.Button("CLOSE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
                displayScreenType = DisplayScreenTypes.None;
                gameManager.deActivateMenu();
            }
            GUILayout.Space(10);
        }
        else {
            globalButtonWidth_assigned = globalButtonWidth_1;
        }
        if (GUILayout.Button("SEND MESSAGE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
            // Empty input is ignored. A message is echoed locally with the player id prefix and
            // marked as own, then only the raw text is sent to the room connection as a "Chat"
            // message, and the field is cleared.
            if (chatTextInputField.Length > 0) {
                ChatText(GameManager.yourPlayerID + ": " + chatTextInputField, true);
                GameManager.pioCurrentRoomConnection.Send("Chat", chatTextInputField);
                chatTextInputField = "";
            }
        }
        GUILayout.EndHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        int count = entries.Count;
        foreach (ChatEntry entry in entries) {
            // Fixed limit of 13 visible rows, independent of linesToDisplay; with 20 entries,
            // indices 7 to 19 are drawn.
            if (count < 14) {
                GUILayout.BeginHorizontal();
                if (!entry.mine) {
                    if (entry == entries[entries.Count - 1]) {
                        GUI.contentColor = ColorsCustom.cyanBright;
                        GUILayout.Box(entry.text);
                        GUI.contentColor = Color.white;
                    }
                    else {
                        GUI.contentColor = ColorsCustom.cyanBright;
                        GUILayout.Box(entry.text);
                        GUI.contentColor = Color.white;
                    }
                }
                else {
                    if (entry == entries[entries.Count - 1]) {
                        GUI.contentColor = ColorsCustom.greenBright;
                        GUILayout.Box(entry.text);
                        GUI.contentColor = Color.white;
                    }
                    else {
                        GUI.contentColor = ColorsCustom.greenBright;
                        GUILayout.Box(entry.text);
                        GUI.contentColor = Color.white;
                    }
                }
                GUILayout.EndHorizontal();
            }
            count--;
        }
        GUILayout.EndScrollView();
        // With no rect argument, DragWindow makes the entire window surface a drag handle.
        GUI.DragWindow();
        
    }
    void TopStatusTitleMessage() {
        // Inset by 5 on each side of the 480-wide layout (width 470) and 34 high, leaving room for
        // the title line and the error line stacked beneath it.
        Rect tempRect = new Rect(5, -1, 480 - 10, 34);
        GUILayout.BeginArea(tempRect);
        GUILayout.BeginVertical();
        GUILayout.Label(loginTitleMessage);
        GUILayout.Label(errorMessage);
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Login window that collects credentials, starts guest or account login, and exposes save
    /// toggles, registration, update and quality settings.
    /// </summary>
    void GlobalLoginScreen(int id) {
        TopStatusTitleMessage();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Username:");
        GUILayout.Label("Password:");
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUI.SetNextControlName("usernameInputField");
        // Username and password are both limited to 14 characters; the password is masked with the
        // first character of the string "*".
        usernameInputField = GUILayout.TextField(usernameInputField, 14, GUILayout.Width(230));
        GUILayout.Space(10);
        GUI.SetNextControlName("passwordInputField");
        passwordInputField = GUILayout.PasswordField(passwordInputField, "*"[0], 14, GUILayout.Width(230));
        GUILayout.EndHorizontal();

        GUILayout.Space(10);

        // Pressing Return starts a login only when both fields are non-empty. The Login button
        // below starts one without checking the fields.
        if(Event.current.type == EventType.keyDown && Event.current.keyCode == KeyCode.Return && passwordInputField.Length > 0 && usernameInputField.Length > 0)
        {
                gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.SimpleLogin);
        }
        
        GUILayout.BeginHorizontal (); 
		globalButtonWidth_assigned = globalButtonWidth_2;
        if (GUILayout.Button("Login", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
        {
                gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.SimpleLogin);
        }
        GUILayout.Space(10);
        if (GUILayout.Button("Play as Guest", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
        {
                gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.GuestLogin);
        }
        GUILayout.EndHorizontal();
        GUILayout.Space(10);
        GUILayout.BeginHorizontal();
        // Each toggle shows the on or off check texture as its content, matching its current
        // state.
        saveUserName = GUILayout.Toggle(saveUserName, (saveUserName) ? checkOn : checkOff, new GUILayoutOption[0]);
        GUILayout.BeginVertical();
        GUILayout.Label("Save");
        GUILayout.Label("Username");
        GUILayout.EndVertical();

        autoLogin = GUILayout.Toggle(autoLogin, (autoLogin) ? checkOn : checkOff, new GUILayoutOption[0]);
        GUILayout.BeginVertical();
        GUILayout.Label("Save");
        GUILayout.Label("Password");
        GUILayout.EndVertical();

        // Saving the password forces saving the username, and this is applied each GUI pass, so
        // the username toggle cannot stay off while the password toggle is on.
        if (autoLogin)
        {
        	saveUserName = true;
        }

        GUILayout.EndHorizontal();

        GUILayout.Space(8);
        GUILayout.BeginHorizontal();
		globalButtonWidth_assigned = globalButtonWidth_2;
        if (GUILayout.Button("Register", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
        {
                displayScreenType = DisplayScreenTypes.RegisterScreen;
        }
        GUILayout.Space(10);
        // The update button is shown only on these two build targets and opens the link held by
        // gameManager.
        if (GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AndroidGooglePlay || GameManager._currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate)
        {
        	GUILayout.BeginHorizontal();
	        if (GUILayout.Button("Check For Updates", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
	        {
	        	Application.OpenURL(gameManager.updateLink);
	        }
	        GUILayout.EndHorizontal();
    	}
        GUILayout.EndHorizontal();
        GUILayout.Space(5);
        GUILayout.BeginHorizontal();
        GUILayout.BeginHorizontal();
        // The arrows change the selected shader quality id by one, and the label reads that id
        // straight from the shaderQuality array; no bounds are enforced in this method.
        if (GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight)))
        {
                QualityManager.shaderQualitySelectedID--;
        }
        GUILayout.BeginVertical();
        GUILayout.Label("SHADER QUALITY", GUILayout.Width(140));
        GUILayout.Label(QualityManager.shaderQuality[QualityManager.shaderQualitySelectedID], GUILayout.Width(140));
        GUILayout.EndVertical();

        if (GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight)))
        {
                QualityManager.shaderQualitySelectedID++;
        }
        GUILayout.EndHorizontal();

        GUILayout.Space(15);
        // The slider result is written back to optionScaleMultiplier on every pass, so its value
        // follows the control immediately.
        optionScaleMultiplier = SettingsIntSlider("Scale Menu", optionScaleMultiplier, 0, 15, 210);
        GUILayout.EndHorizontal();
        
        GUILayout.Space(10);
        GUILayout.BeginHorizontal();
        // Texture quality controls are hidden when the graphics device vendor string exactly
        // matches this one value; any other vendor string shows them.
        if (SystemInfo.graphicsDeviceVendor != "Imagination Technologies") {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight)))
            {
                QualityManager.textureQualitySelectedID--;
            }
            GUILayout.BeginVertical();
            GUILayout.Label("TEXTURE QUALITY", GUILayout.Width(140));
            GUILayout.Label(QualityManager.textureQuality[QualityManager.textureQualitySelectedID], GUILayout.Width(140));
            GUILayout.EndVertical();

            if (GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight)))
            {
                QualityManager.textureQualitySelectedID++;
            }
            GUILayout.EndHorizontal();
        }
        
        GUILayout.EndHorizontal();

        GUI.DragWindow();
    }

    /// <summary>
    /// Registration window that reuses the login fields and their control names and adds an email
    /// field, which has no length limit.
    /// </summary>
    void GlobalRegisterScreen(int id) {
        TopStatusTitleMessage();
        GUILayout.BeginHorizontal();
        GUILayout.Label("Username:");
        GUILayout.Label("Password:");
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUI.SetNextControlName("usernameInputField");
        usernameInputField = GUILayout.TextField(usernameInputField, 14, GUILayout.Width(230));
        GUILayout.Space (6);
        GUI.SetNextControlName("passwordInputField");
        passwordInputField = GUILayout.PasswordField(passwordInputField, "*"[0], 14, GUILayout.Width(230));
        GUILayout.EndHorizontal();
        GUILayout.Space(10);

        GUILayout.Label("Email: (Required for Password Recovery)");
        GUI.SetNextControlName("emailInputField");
        emailInputField = GUILayout.TextField(emailInputField);

        GUILayout.Space(3);

        GUILayout.BeginHorizontal();
		globalButtonWidth_assigned = globalButtonWidth_2;
        if (GUILayout.Button("Back", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
        {
                displayScreenType = DisplayScreenTypes.LoginScreen;
        }
        GUILayout.Space(10);
        if (GUILayout.Button("Register", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
        {
                // Registration goes through the same connection entry point as login, selected by
                // the register connection type.
                gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.SimpleRegisterLogin);
        }
        GUILayout.EndHorizontal();
        GUILayout.Space(3);

        GUILayout.BeginHorizontal();
        saveUserName = GUILayout.Toggle(saveUserName, (saveUserName) ? checkOn : checkOff, new GUILayoutOption[0]);
        GUILayout.BeginVertical();
        GUILayout.Label("Save");
        GUILayout.Label("Username");
        GUILayout.EndVertical();
        autoLogin = GUILayout.Toggle(autoLogin, (autoLogin) ? checkOn : checkOff, new GUILayoutOption[0]);
        GUILayout.BeginVertical();
        GUILayout.Label("Save");
        GUILayout.Label("Password");
        GUILayout.EndVertical();
        // Same rule as on the login screen: saving the password also turns on saving the username.
        if (autoLogin)
        {
        	saveUserName = true;
        }
        GUILayout.EndHorizontal();

        GUILayout.Space(10);

        globalButtonWidth_assigned = globalButtonWidth_1;
        if (GUILayout.Button("Password Recovery", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
        {
            displayScreenType = DisplayScreenTypes.PasswordRecoveryScreen;
        }

        GUI.DragWindow();
    }

    /// <summary>
    /// Password recovery asks only for a username, and this field has no 14-character limit.
    /// </summary>
    void GlobalPasswordRecoveryScreen(int id) {
        TopStatusTitleMessage();
        GUILayout.Label("Username:");
        GUI.SetNextControlName("usernameInputField");
        usernameInputField = GUILayout.TextField(usernameInputField);
        GUILayout.Space(15);
        GUILayout.BeginHorizontal();
		globalButtonWidth_assigned = globalButtonWidth_2;
        if (GUILayout.Button("Back", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
        {
                // Back returns to the register screen, the one that opens recovery, and not to the
                // login screen.
                displayScreenType = DisplayScreenTypes.RegisterScreen;
        }
        GUILayout.Space(10);
        if (GUILayout.Button("Recover Password", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight)))
        {
                // Recovery is started through the same connection entry point with the recovery
                // connection type, using the username typed above.
                gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.SimplePasswordRecovery);
        }
        GUILayout.EndHorizontal();
        GUI.DragWindow();
    }

}
