/*
 * Runs the menu and HUD layer of the game. Awake picks quality presets and HUD timings from the
 * CPU core count, and Start registers the static instance, finds the MapManager, works out a
 * screen DPI and allocates the group lists. Update opens or closes a screen when Tab is pressed or
 * when the flags raised by ShowMenu and ShowChat are set, and tells gameManager to activate or
 * deactivate its menu. Each OnGUI pass sets a GUI.matrix that scales a 480x320 layout to the DPI,
 * then draws the window for displayScreenType. When no screen is open, it draws the editor
 * windows, chat, event feed, status line and voice label, each only for a set time after its
 * timestamp.
 */
using UnityEngine;
using System.Collections;    
using System.Collections.Generic;

public partial class GameManagerMenu : MonoBehaviour {
    /// <summary>
    /// Static, so it is shared by every instance; OnGUI reads it to pick which editor window to
    /// draw when no screen is open on an editor server.
    /// </summary>
    [System.NonSerialized]
    public static DisplayEditorTypes displayEditorType = DisplayEditorTypes.EditorSelect;
    [System.NonSerialized]
    public static string errorMessage = string.Empty;

    /// <summary>
    /// Both Update and OnGUI branch on this value, and None means the gameplay HUD is showing. It
    /// starts at DetectingAutoLoginScreen, so the first frames draw the auto-login window.
    /// </summary>
    [System.NonSerialized]
    public DisplayScreenTypes displayScreenType = DisplayScreenTypes.DetectingAutoLoginScreen;

    bool showEditorDetails = false;

    public static float optionSensitivityMultiplier = 12.0f;
    public static float optionZoomSensitivityMultiplier = 12.0f;

    public static float guiXOffsetLeftSide = 25.0f;
    public static float guiXOffsetRightSide = 25.0f;

    [System.NonSerialized]
    public DisplayProfileTypes currentDisplayProfileType = DisplayProfileTypes.None;

    public AssetBundleSceneLoader assetBundleSceneLoader;
    [System.NonSerialized]
    public MapManager mapManager;

    public GameManager gameManager;

    public GUISkin chatSkin;
    public GUISkin miniEventSkin;
    public GUISkin loginSkin;
    public GUISkin globalMenuSkin;
    public GUISkin editorMenuSkin;
    public GUISkin titleMenuSkin;
    public GUISkin createServerGuiSkin;

    bool showFilters = false;

    public static bool viewingMyServer = false;

    bool showButtons;
    int qualityToSet;
    int maxQualityLimit = 5;


    private int globalScrollableAreaHeight = 307;

    /// <summary>
    /// Sizes are in the 480x320 layout units that OnGUI's GUI.matrix scales, and the suffix is how
    /// many buttons share a row. With the 9-unit spacer, two 230 widths take 469 and three 150
    /// widths take 468, just inside the 470 full width.
    /// </summary>
    private int globalButtonSpacer = 9;
    private int globalButtonHeight = 39;
    private int globalButtonWidth_6 = 70;
    private int globalButtonWidth_5 = 80;
    private int globalButtonWidth_4 = 110;
    private int globalButtonWidth_3 = 150;
    private int globalButtonWidth_2 = 230;
    private int globalButtonWidth_1 = 470;
    private int globalButtonWidth_assigned = 470;
    private int globalButtonHeight_assigned = 470;

    private int globalActionButtonHeight = 39;

    /// <summary>
    /// Top navigation buttons are 34 units tall, the same height as globalTopNavigationRect.
    /// </summary>
    private int globalTopNavigationButtonHeight = 34;

    private int globalTopNavigationButtonWidth_5 = 86;
    private int globalTopNavigationButtonWidth_4 = 110;
    private int globalTopNavigationButtonWidth_3 = 150;
    private int globalTopNavigationButtonWidth_2 = 230;
    private int globalTopNavigationButtonWidth_1 = 470;

    private int editorTopNavigationButtonWidth_6 = 78;
    private int editorTopNavigationButtonWidth_7 = 67;

    /// <summary>
    /// Starts 4 units above the window top, is 470 wide to match the full-row button width, and is
    /// 34 tall to match the navigation button height.
    /// </summary>
    private Rect globalTopNavigationRect = new Rect(5, -4, 470, 34);

    private Vector2 scrollPosition;
    private Vector2 miniEventScrollPosition;

    [System.NonSerialized]
    public bool allowChatVisibility = true;

    [System.NonSerialized]
    public bool chatIsVisible = false;

    private ArrayList entries = new ArrayList();
    private ArrayList miniEventEntries = new ArrayList();

    private string chatTextInputField = string.Empty;

    /// <summary>
    /// OnGUI rebuilds this rect every frame from linesToDisplay, so this initial size only lasts
    /// until the chat window is first drawn.
    /// </summary>
    private Rect chatWindow = new Rect(0, 0, 240, 150);
    private Rect miniEventWindow = new Rect(0, 0, 240, 150);

    /// <summary>
    /// GlobalMenuWindowGUI replaces this rect every frame with the requested size at the origin, so
    /// the rect GUI.Window returns lasts only for the current frame.
    /// </summary>
    private Rect loginWindowRect = new Rect(0, 0, 800, 600);

    private string showButtonsLabel = "SHOW BUTTONS";
    private bool showApplyButtons = true;

    [System.NonSerialized]
    public bool saveUserName;
    [System.NonSerialized]
    public bool autoLogin;

    [System.NonSerialized]
    public string usernameInputField = string.Empty;
    [System.NonSerialized]
    public string passwordInputField = string.Empty;
    [System.NonSerialized]
    public string emailInputField = string.Empty;

    [System.NonSerialized]
    public string selectedSceneName = string.Empty;

    [System.NonSerialized]
    public string serverNameInputField = string.Empty;

    [System.NonSerialized]
    public string roomNameToSend = string.Empty;
    [System.NonSerialized]
    public string selectedMapID = "The Docks";
    [System.NonSerialized]
    public int maxPlayersToSend = 64;
    [System.NonSerialized]
    public Dictionary<string, string> roomDataToSend = new Dictionary<string, string>();

    Vector2 editorListPosition;

    public string netPlayerProfileID = string.Empty;

    Vector2 voiceServerListPosition;
    Vector2 voiceMenuListPosition;
    string pushToTalkLabel = "PUSH TO TALK";

    [System.NonSerialized]
    public string voiceRoomNameToSend = string.Empty;
    public Dictionary<string, string> voiceRoomDataToSend = new Dictionary<string, string>();

    Vector2 clanServerListPosition;
    Vector2 clanApplicationsListPosition;
    Vector2 serverListPosition;
    Vector2 deployListPosition;
    Vector2 clanProfileListPosition;
    Vector2 clanListPosition;
    Vector2 clanMembersListPosition;
    Vector2 clanMembersOnlineListPosition;
    Vector2 optionsListPosition;
    Vector2 finalScoreboardPosition;
    Vector2 playerProfileListPosition;
    bool showingConfirmKick;
    [System.NonSerialized]
    public string clanNameInputField = string.Empty;
    [System.NonSerialized]
    public string clanTagInputField = string.Empty;
    [System.NonSerialized]
    public string clanWebSiteInputField = string.Empty;
    [System.NonSerialized]
    public string clanDescriptionInputField = string.Empty;
    [System.NonSerialized]
    public bool belongsToCreatorsClan;

    [System.NonSerialized]
    public string loginTitleMessage = string.Empty;

    [System.NonSerialized]
    public string processingMessage = string.Empty;
    [System.NonSerialized]
    public string processingTypeMessage = string.Empty;

    private List<PlayerProfile> team1PlayersList = new List<PlayerProfile>();
    private List<PlayerProfile> team2PlayersList = new List<PlayerProfile>();
    private List<MapObject> mapObjectList = new List<MapObject>();

    private string mapObjectListDisplayByCategory = string.Empty;
    private string mapObjectListDisplayBySubCategory = string.Empty;
    private int listCounter;
    private int listCounter2;
    private bool mapObjectListDisplayALL;

    /// <summary>
    /// The array has 16 slots, but Start fills only slot 0 and groupIDStart through groupIDEnd (1
    /// to 8). Slots 9 to 15 stay null, so any code that reads them must check for null first.
    /// </summary>
    private List<PlayerProfile>[] groupListArray = new List<PlayerProfile>[16];

    /// <summary>
    /// Inclusive bounds for the allocation loop in Start, so 1 and 8 both get a list.
    /// </summary>
    private int groupIDStart = 1;
    private int groupIDEnd = 8;

    [System.NonSerialized]
    public int selectedMapProfileListID;

    [System.NonSerialized]
    public string team1TitleMessage = "Team 1";
    [System.NonSerialized]
    public string team2TitleMessage = "Team 2";

    [System.NonSerialized]
    public List<PlayerIOClient.RoomInfo> roomInfoList = new List<PlayerIOClient.RoomInfo>();

    [System.NonSerialized]
    public List<PlayerIOClient.RoomInfo> voiceRoomInfoList = new List<PlayerIOClient.RoomInfo>();

    [System.NonSerialized]
    public PlayerIOClient.RoomInfo[] clanRoomInfoArray;

    [System.NonSerialized]
    public int selectedGameModeListID;
    [System.NonSerialized]
    public GameManager.GameModeTypes selectedGameMode;
    [System.NonSerialized]
    public GameManager.GameModeTypes filterGameModeType;
    [System.NonSerialized]
    public int selectedMaxPlayersListID;

    [System.NonSerialized]
    public string filterGameMode = "ALL GAME MODES";

    private int roomLength;
    private int playersLength;

    /// <summary>
    /// Physical screen sizes in inches, each worked out as pixels divided by DPI: 480/252 =
    /// 1.9047619, 480/180 = 2.6666667 and 320/180 = 1.7777778. OnGUI compares the real screen
    /// against the 480x320 at 180 dpi reference.
    /// </summary>
    private float inchesOfScreenHeight800x480x252dpi = 1.9047619f;
    private float inchesOfScreenWidth480x320x180dpi = 2.6666667f;
    private float inchesOfScreenHeight480x320x180dpi = 1.7777778f;

    public Texture2D bgBlack;
    public Texture2D loadingMapLogo;
    public Texture2D loginMenuBG;
    [System.NonSerialized]
    public Texture2D checkOn;
    [System.NonSerialized]
    public Texture2D checkOff;

    [System.NonSerialized]
    public int loginAttempts = 0;

    private float margin = 30f;

    private bool setPause;
    private bool setChat;

    [System.NonSerialized]
    public bool viewingIsClanServer;
    [System.NonSerialized]
    public bool viewingIsClanMemberList;

    /// <summary>
    /// The status line shows these counts as "Ammo: bullets / magazines". They are public static,
    /// so they can be set from outside the class.
    /// </summary>
    public static int bulletCount;
    public static int magazineCount;

    public Texture2D greenBar;
    public Texture2D whiteMarker;
    Rect greenRect;

    public Texture gridToolIcon;
    public Texture moveToolIcon;

    public MapObject tempMapObject;

    public static float guiScaleOffset;
    public static float guiYOffset;

    /// <summary>
    /// OnGUI adds this value in tenths to the DPI scale, so a value of 2 adds 0.2.
    /// </summary>
    private int optionScaleMultiplier = 0;

    /// <summary>
    /// Start sets this to Screen.dpi, or to a fallback chosen by screen height when the dpi is
    /// reported as 0. OnGUI divides by it.
    /// </summary>
    private float screenDPI;
    private float screenHeightFloat;
    private float differenceScaleMultiplier;
    private float scaleMultiplier;
    private float uiWidth;
    private float uiHeight;

    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static GameManagerMenu thisInstance;

    /// <summary>
    /// The status line stays visible for this many seconds after lastHPTime. Awake replaces the
    /// default based on core count. lastHPTime is public static, so code outside this class can
    /// move it forward to show the line again.
    /// </summary>
    private float hpDisplayDelay = 3;
    public static float lastHPTime;

    /// <summary>
    /// Chat and the event feed use the same pattern: each is drawn while Time.time is earlier than
    /// its last timestamp plus its delay.
    /// </summary>
    private float chatDisplayDelay = 3;
    private float lastChatTime;

    private float eventDisplayDelay = 3;
    private float lastEventTime;

    private bool continueDisplay;

    /// <summary>
    /// When false, the event feed is hidden for any frame in which the chat window is shown.
    /// linesToDisplay sets the height of both windows at 30 units per line.
    /// </summary>
    private bool displayChatWithEvent = true;
    private int linesToDisplay = 3;
    bool allowEventDisplay = true;

    GUIStyle labelStyle;
    string labelText;
    float labelWidth;

    string voiceText;
    string tempPlayerID;

    public GameManagerMenu()
    {
    }

    /// <summary>
    /// Chooses a Unity quality level, feature flags and QualityManager indices from
    /// SystemInfo.processorCount. The first chain tests 1, then 2, then up to 4 (which covers 0, 3
    /// and 4), then more than 4, so every count lands in exactly one branch.
    /// </summary>
    private void Awake()
    {
        if (SystemInfo.processorCount == 1)
        {
            // The false argument is applyExpensiveChanges, so this level change skips the costly
            // settings that Unity applies only when that flag is true.
            QualitySettings.SetQualityLevel(0, false);

            GameManager.allowHDTextures = false;
            GameManager.allowEffectGlare = false;
            GameManager.allowBloodEffects = false;
            GameManager.allowHealthIndicator = true;

            QualityManager.cameraDrawDistanceSelectedID = 0;
            QualityManager.shaderQualitySelectedID = 2;
            QualityManager.textureQualitySelectedID = 0;
            QualityManager.frameRateSelectedID = 0;
        }
        else if (SystemInfo.processorCount == 2)
        {
            QualitySettings.SetQualityLevel(2, false);

            GameManager.allowHDTextures = false;
            GameManager.allowEffectGlare = false;
            GameManager.allowBloodEffects = false;
            GameManager.allowHealthIndicator = true;

            QualityManager.cameraDrawDistanceSelectedID = 0;
            QualityManager.shaderQualitySelectedID = 2;
            QualityManager.textureQualitySelectedID = 1;
            QualityManager.frameRateSelectedID = 1;
        }
        else if (SystemInfo.processorCount <= 4)
        {
            QualitySettings.SetQualityLevel(3, false);

            GameManager.allowHDTextures = false;
            GameManager.allowEffectGlare = false;
            GameManager.allowBloodEffects = false;
            GameManager.allowHealthIndicator = true;

            QualityManager.cameraDrawDistanceSelectedID = 1;
            QualityManager.shaderQualitySelectedID = 3;
            QualityManager.textureQualitySelectedID = 3;
            QualityManager.frameRateSelectedID = 3;
        }
        else if (SystemInfo.processorCount > 4)
        {
            // Unlike the other three branches, this one does not set GameManager.allowHDTextures,
            // so that flag keeps whatever value it already had.
            QualitySettings.SetQualityLevel(4, false);

            GameManager.allowEffectGlare = false;
            GameManager.allowBloodEffects = false;
            GameManager.allowHealthIndicator = true;

            QualityManager.cameraDrawDistanceSelectedID = 3;
            QualityManager.shaderQualitySelectedID = 3;
            QualityManager.textureQualitySelectedID = 3;
            QualityManager.frameRateSelectedID = 3;
        }

        // Records the level that is in effect after the branch above. cachedGameQuality and
        // updateToGameQuality start out equal.
        GameManager.cachedGameQuality = QualitySettings.GetQualityLevel();
        GameManager.updateToGameQuality = GameManager.cachedGameQuality;

        // This second chain tests 1, 2 and 4 or more. Three cores match none of its branches, so
        // they keep the field initializers: chat shown with events, 3 lines and 3-second delays.
        if (SystemInfo.processorCount == 1)
        {
            displayChatWithEvent = false;

            linesToDisplay = 2;

            hpDisplayDelay = 4f;
            chatDisplayDelay = 4f;
            eventDisplayDelay = 4f;
        }
        else if (SystemInfo.processorCount == 2)
        {
            displayChatWithEvent = true;

            linesToDisplay = 3;

            hpDisplayDelay = 8f;
            chatDisplayDelay = 8f;
            eventDisplayDelay = 8f;
        }
        else if (SystemInfo.processorCount >= 4)
        {
            displayChatWithEvent = true;

            linesToDisplay = 4;

            hpDisplayDelay = 12f;
            chatDisplayDelay = 12f;
            eventDisplayDelay = 12f;
        }

        // Stamps every timer with the current time, so the status line, chat and event feed are
        // all visible for their full delay when play starts.
        lastHPTime = Time.time;
        lastChatTime = Time.time;
        lastEventTime = Time.time;
    }

	private void Start()
    {
		GameManagerMenu.thisInstance = this;
        // Needs a scene object named "MapLoader" that has a MapManager component. GameObject.Find
        // returns null when no such object exists, and the chained GetComponent call would then
        // throw.
        mapManager = GameObject.Find("MapLoader").GetComponent<MapManager>();

        screenDPI = Screen.dpi;
        
        // Unity reports a dpi of 0 when it cannot find the real value, so a known density is
        // assumed from the pixel height. For example, a height of 480 gives 252, which matches the
        // 800x480 reference, and any height not listed gets 170.
        if (Screen.dpi == 0)
        {
            if (Screen.height == 240)
            {
                screenDPI = 127;
            }
            else if (Screen.height == 320)
            {
                screenDPI = 180;
            }
            else if (Screen.height == 480)
            {
                screenDPI = 252;
            }
            else if (Screen.height == 600)
            {
                screenDPI = 170;
            }
            else
            {
                screenDPI = 170;
            }
        }

        // Slot 0 is allocated on its own line because the loop starts at groupIDStart, which is 1.
        groupListArray[0] = new List<PlayerProfile>();

        for (int i = groupIDStart; i <= groupIDEnd; i++)
        {
            groupListArray[i] = new List<PlayerProfile>();
        }
    }

	private void Update()
    {
        // Tab acts only while no screen is open, the final scoreboard is hidden and none of the
        // Fire1 to Fire3 buttons is held. The setPause and setChat flags bypass all of those
        // checks. Because Tab cannot pass while a screen is open, the closing branch below runs
        // only when a flag is set.
        if ((gameManager.showingFinalScoreboard == false && displayScreenType == DisplayScreenTypes.None && Input.GetKeyDown(KeyCode.Tab) && !Input.GetButton("Fire1") && !Input.GetButton("Fire2") && !Input.GetButton("Fire3")) || (setPause || setChat))
        {
            // Clearing setPause first means one ShowMenu call toggles the menu only once.
            setPause = false;

            if (displayScreenType == DisplayScreenTypes.None)
            {
                // setChat is cleared only on this opening path. If ShowChat is called while
                // another screen is open, this frame closes that screen and leaves setChat set, so
                // the next frame opens the chat room.
                if (setChat)
                {
                    setChat = false;
                    displayScreenType = DisplayScreenTypes.ChatroomScreen;
                }
                else
                {
                    displayScreenType = DisplayScreenTypes.Deploy;
                }

                gameManager.activateMenu();
            }
            else
            {
                displayScreenType = DisplayScreenTypes.None;
                gameManager.deActivateMenu();
            }
        }
    }

    void ShowMenu()
    {
        // Only raises a flag; the screen change happens in the next Update.
        setPause = true;
    }

    void ShowChat()
    {
        setChat = true;
    }

	void OnGUI()
    {
        // continueDisplay is true whenever a screen is open. During gameplay it is true only while
        // the player is in a voice room or one of the three HUD timers is still running.
        if (displayScreenType == DisplayScreenTypes.None)
        {
            if (GameManager.joinedVoiceRoom == true || Time.time < lastHPTime + hpDisplayDelay || Time.time < lastChatTime + chatDisplayDelay || Time.time < lastEventTime + eventDisplayDelay)
            {
                continueDisplay = true;
            }
            else
            {
                continueDisplay = false;
            }
        }
        else
        {
            continueDisplay = true;
        }

        if (displayScreenType != DisplayScreenTypes.None)
        {
            // This expression simplifies to screenDPI / 180, because height times (1.7778 * dpi /
            // height) / 320 = 1.7778 * dpi / 320. A 252 dpi screen therefore gets a scale of 1.4,
            // and a 180 dpi screen gets 1.0.
            differenceScaleMultiplier = (Screen.height * (inchesOfScreenHeight480x320x180dpi / (Screen.height / screenDPI))) / 320f;

            scaleMultiplier = differenceScaleMultiplier + (optionScaleMultiplier / 10f);

            // In portrait mode, the DPI scale is used only if the screen is at least 2.6667 inches
            // wide. Otherwise the layout is scaled to the pixel width: a 320-pixel-wide screen at
            // 252 dpi is 1.27 inches wide, so it uses 320/480 = 0.667 and is centred vertically.
            if (Screen.width < Screen.height)
            {
                if (Screen.width / screenDPI >= inchesOfScreenWidth480x320x180dpi)
                {
                    // The translation centres the scaled 480x320 layout by subtracting half its
                    // scaled size (240 by 160 units) from the screen centre. At 1920x1080 with a
                    // scale of 1, this gives an offset of (720, 380).
                    GUI.matrix = Matrix4x4.TRS(new Vector3((Screen.width * 0.5f) - (240 * scaleMultiplier), (Screen.height * 0.5f) - (160.025f * scaleMultiplier), 0.0f), Quaternion.identity, new Vector3(scaleMultiplier, scaleMultiplier, 1.0f));
                }
                else
                {
                    GUI.matrix = Matrix4x4.TRS(new Vector3(0.0f, (Screen.height * 0.5f) - 160f * (1f * (Screen.width / 480f)), 0.0f), Quaternion.identity, new Vector3(1f * (Screen.width / 480f), 1f * (Screen.width / 480f), 1.0f));
                }
            }
            else
            {
                // Landscape mode always uses the DPI scale, with no physical-width check.
                GUI.matrix = Matrix4x4.TRS(new Vector3((Screen.width * 0.5f) - (240 * scaleMultiplier), (Screen.height * 0.5f) - (160 * scaleMultiplier), 0.0f), Quaternion.identity, new Vector3(scaleMultiplier, scaleMultiplier, 1.0f));
            }
        }
        else
        {
            // On an editor server during gameplay, the same scale is applied but anchored at the
            // origin rather than centred, so the editor windows sit at the top left.
            if (GameManager.isEditorServer == true)
            {
                differenceScaleMultiplier = (Screen.height * (inchesOfScreenHeight480x320x180dpi / (Screen.height / screenDPI))) / 320f;

                scaleMultiplier = differenceScaleMultiplier + (optionScaleMultiplier / 10f);

                if (Screen.width < Screen.height)
                {
                    if (Screen.width / screenDPI >= inchesOfScreenWidth480x320x180dpi)
                    {
                        GUI.matrix = Matrix4x4.TRS(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity, new Vector3(scaleMultiplier, scaleMultiplier, 1.0f));
                    }
                    else
                    {
                        GUI.matrix = Matrix4x4.TRS(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity, new Vector3(1f * (Screen.width / 480f), 1f * (Screen.width / 480f), 1.0f));
                    }
                }
                else
                {
                    GUI.matrix = Matrix4x4.TRS(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity, new Vector3(scaleMultiplier, scaleMultiplier, 1.0f));
                }
            }
        }

        // Each screen goes to a window wrapper together with its draw function.
        // DownloadingMapProcessingScreen draws nothing. JoinRoomProcessingScreen and
        // RequestPlayerProfileProcessingScreen reuse LoadingMapProcessingScreen, with the join
        // case using a 320-unit height instead of 180.
        switch (displayScreenType)
        {
            case DisplayScreenTypes.DetectingAutoLoginScreen:
                LoginMenuWindowGUI(480, 320, GlobalDetectingAutoLoginScreen);
                break;
            case DisplayScreenTypes.LoginScreen:
                LoginMenuWindowGUI(480, 320, GlobalLoginScreen);
                break;
            case DisplayScreenTypes.RegisterScreen:
                LoginMenuWindowGUI(480, 320, GlobalRegisterScreen);
                break;
            case DisplayScreenTypes.PasswordRecoveryScreen:
                LoginMenuWindowGUI(480, 320, GlobalPasswordRecoveryScreen);
                break;
            case DisplayScreenTypes.LoginProcessingScreen:
                LoginMenuWindowGUI(480, 320, GlobalProcessingScreen);
                break;
            case DisplayScreenTypes.JoinRoomProcessingScreen:
                LoadingMapWindowGUI(480, 320, LoadingMapProcessingScreen);
                break;
            case DisplayScreenTypes.LoadingMapProcessingScreen:
                // The loading case overwrites both processing messages every frame, so text set
                // elsewhere is replaced while this screen is showing.
                processingTypeMessage = "LOADING";
                processingMessage = "Loading Map";
                LoadingMapWindowGUI(480, 180, LoadingMapProcessingScreen);
                break;
            case DisplayScreenTypes.DownloadingMapProcessingScreen:
                break;
            case DisplayScreenTypes.RequestPlayerProfileProcessingScreen:
                LoadingMapWindowGUI(480, 180, LoadingMapProcessingScreen);
                break;
            case DisplayScreenTypes.LoginFailedRetryingScreen:
                LoginMenuWindowGUI(480, 180, GlobalFailedLoginRetryingScreen);
                break;
            case DisplayScreenTypes.Deploy:
                GlobalMenuWindowGUI(480, 320, Deploy);
                break;
            case DisplayScreenTypes.NetPlayerProfile:
                GlobalMenuWindowGUI(480, 320, NetPlayerProfile);
                break;
            case DisplayScreenTypes.FinalScoreboard:
                GlobalMenuWindowGUI(480, 320, FinalScoreboard);
                break;
            case DisplayScreenTypes.Options:
                GlobalMenuWindowGUI(480, 320, Options);
                break;
            case DisplayScreenTypes.Controls:
                GlobalMenuWindowGUI(480, 320, Controls);
                break;
            case DisplayScreenTypes.Audio:
                GlobalMenuWindowGUI(480, 320, Audio);
                break;
            case DisplayScreenTypes.VoiceMenu:
                GlobalMenuWindowGUI(480, 320, VoiceMenu);
                break;
            case DisplayScreenTypes.VoiceServerList:
                GlobalMenuWindowGUI(480, 320, VoiceServerList);
                break;
            case DisplayScreenTypes.VoiceServerCreatorOptions:
                LoginMenuWindowGUI(480, 320, VoiceServerCreatorOptions);
                break;
            case DisplayScreenTypes.MyServerList:
                GlobalMenuWindowGUI(480, 320, MyServerList);
                break;
            case DisplayScreenTypes.MyServerCreatorMaps:
                LoginMenuWindowGUI(480, 320, MyServerCreatorMaps);
                break;
            case DisplayScreenTypes.MyServerCreatorOptions:
                LoginMenuWindowGUI(480, 320, MyServerCreatorOptions);
                break;
            case DisplayScreenTypes.ServerList:
                GlobalMenuWindowGUI(480, 320, ServerList);
                break;
            case DisplayScreenTypes.ServerCreatorMaps:
                LoginMenuWindowGUI(480, 320, ServerCreatorMaps);
                break;
            case DisplayScreenTypes.ServerCreatorOptions:
                LoginMenuWindowGUI(480, 320, ServerCreatorOptions);
                break;
            case DisplayScreenTypes.ChatroomScreen:
                LoginMenuWindowGUI(480, 320, ChatroomScreen);
                break;
            case DisplayScreenTypes.MainMenu:
                GlobalMenuWindowGUI(480, 320, MainMenu);
                break;
            case DisplayScreenTypes.ClanCreator:
                LoginMenuWindowGUI(480, 320, ClanCreator);
                break;
            case DisplayScreenTypes.ClanMenu:
                GlobalMenuWindowGUI(480, 320, ClanMenu);
                break;
            case DisplayScreenTypes.ClanList:
                GlobalMenuWindowGUI(480, 320, ClanList);
                break;
            case DisplayScreenTypes.ClanApplications:
                GlobalMenuWindowGUI(480, 320, ClanApplications);
                break;
            case DisplayScreenTypes.ClanProfile:
                GlobalMenuWindowGUI(480, 320, ClanProfile);
                break;
            case DisplayScreenTypes.ClanMemberList:
                GlobalMenuWindowGUI(480, 320, ClanMemberList);
                break;
            case DisplayScreenTypes.UpgradeToPremium:
                GlobalMenuWindowGUI(480, 320, UpgradeToPremium);
                break;
            case DisplayScreenTypes.None:
                // When allowChatVisibility is false, the whole gameplay HUD is skipped: editor
                // windows, chat, events, status line and voice label.
                if (allowChatVisibility)
                {
                    if (GameManager.isEditorServer == true)
                    {
                        // Any displayEditorType other than the seven listed here draws no editor
                        // window.
                        if (displayEditorType == DisplayEditorTypes.EditorMove)
                        {
                            EditorWindowGUI(EditorMove);
                        }
                        else if (displayEditorType == DisplayEditorTypes.EditorList)
                        {
                            EditorWindowGUI(EditorList);
                        }
                        else if (displayEditorType == DisplayEditorTypes.EditorAdd)
                        {
                            EditorWindowGUI(EditorAdd);
                        }
                        else if (displayEditorType == DisplayEditorTypes.EditorSelect)
                        {
                            EditorWindowGUI(EditorSelect);
                        }
                        else if (displayEditorType == DisplayEditorTypes.EditorCopy)
                        {
                            EditorWindowGUI(EditorCopy);
                        }
                        else if (displayEditorType == DisplayEditorTypes.EditorMenu)
                        {
                            EditorWindowGUI(EditorMenu);
                        }
                        else if (displayEditorType == DisplayEditorTypes.EditorCameras)
                        {
                            EditorWindowGUI(EditorCameras);
                        }
                    }

                    // Reset every frame so that hiding the event feed for chat only lasts as long
                    // as the chat window is showing.
                    allowEventDisplay = true;

                    if (Time.time < lastChatTime + chatDisplayDelay)
                    {
                            GUI.skin = chatSkin;

                        // The window height is 30 units per line, so 4 lines give 120. GUI.Window
                        // needs a separate id for each window, which is why chat uses 6 and the
                        // event feed uses 5.
                        chatWindow = new Rect(0, 3, 470, linesToDisplay * 30);
                        chatWindow = GUI.Window(6, chatWindow, GlobalChatWindow, string.Empty);

                        if (displayChatWithEvent == false)
                        {
                            allowEventDisplay = false;
                        }
                    }

                    if (allowEventDisplay == true && Time.time < lastEventTime + eventDisplayDelay)
                    {
                            GUI.skin = miniEventSkin;

                        // Placed 470 units in from the right edge of Screen.width and 11 units
                        // above the top, opposite the chat window on the left.
                        miniEventWindow = new Rect(Screen.width - 470, -11, 470, linesToDisplay * 30);
                        miniEventWindow = GUI.Window(5, miniEventWindow, MiniEventWindow, string.Empty);
                    }

                    // GetStyle returns the Label style object held by the current skin. The
                    // alignment set at the end of this block therefore stays on that skin for
                    // later draws.
                    labelStyle = GUI.skin.GetStyle("Label");
                    labelText = string.Empty;
                    labelWidth = 0;

                    if (Time.time < lastHPTime + hpDisplayDelay)
                    {
                        // A single 320-wide line, 20 units above the bottom edge, built from
                        // static values that this and other classes keep up to date.
                        GUI.Label(new Rect(5, Screen.height - 20, 320, 22), "Rank: " + GameManager.yourLevel + " | Ping: " + GameManager.yourPing + " | HP: " + GlobalPlayerHealth.hitPoints + " | Ammo: " + bulletCount + " / " + magazineCount);
                    }

                    if (GameManager.joinedVoiceRoom == true)
                    {
                        // The tint is green while the microphone is transmitting and white
                        // otherwise. It stays in effect for the rest of this OnGUI pass.
                        GUI.color = VoiceChatRecorder.Instance.IsTransmitting == true ? ColorsCustom.greenBright : Color.white;

                        voiceText = string.Empty;
                        if (GameManager.allowVoiceChat == true)
                        {
                            // Replace removes every occurrence of "simple" and "kong" anywhere in
                            // the speaker name before it is shown.
                            tempPlayerID = GameManager.thisInstance.usernameOfVoiceSpeaker;
                            tempPlayerID = tempPlayerID.Replace("simple", string.Empty);
                            tempPlayerID = tempPlayerID.Replace("kong", string.Empty);
                            // Draws the bare name with automatic layout at the layout origin, as
                            // well as inside the centred label below.
                            GUILayout.Label(tempPlayerID);

                            voiceText = "Server Voice: " + tempPlayerID;

                            if (VoiceChatRecorder.Instance.IsTransmitting == true)
                            {
                                voiceText += " [ You are Streaming ]";
                            }
                            else
                            {
                                voiceText += " [ You are Ready ]";
                            }
                        }

                        // The label is measured so it can be centred at Screen.width / 2 -
                        // labelWidth / 2. If voice chat is not allowed, voiceText is empty and the
                        // label shows nothing.
                        labelText = voiceText;
                        labelWidth = GUI.skin.label.CalcSize(new GUIContent(labelText)).x;
                        GUI.Label(new Rect((Screen.width / 2) - (labelWidth / 2), Screen.height - 60, labelWidth, 22), labelText);
                    }

                    labelStyle.alignment = TextAnchor.UpperLeft;
                }
			    break;
		}
	}

    /// <summary>
    /// Draws the background across the whole 480x320 layout, then a window with id 999 at the
    /// origin that calls passedWindowFunction for its contents.
    /// </summary>
    void GlobalMenuWindowGUI(int loginWindowWidth, int loginWindowHeight, GUI.WindowFunction passedWindowFunction)
    {
        GUI.skin = globalMenuSkin;
        GUI.DrawTexture(new Rect(0, 0, 480, 320), loginMenuBG);

        loginWindowRect = new Rect(0, 0, loginWindowWidth, loginWindowHeight);
        loginWindowRect = GUI.Window(999, loginWindowRect, passedWindowFunction, string.Empty);
    }

    /// <summary>
    /// Calls the navigation drawer with window id 0.
    /// </summary>
    void GobalTopButtonsNavigation()
    {
        GlobalTopButtonsNavigationWindow(0);
    }
}
