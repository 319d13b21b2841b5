/*
 * Logs the player in through PlayerIO, lists and joins game, editor and voice rooms, and turns
 * incoming room messages into changes to shared static state and scene objects. Login, listing and
 * joining are asynchronous, and their callbacks pass through SetConnectionResults, which picks the
 * menu screen and starts the next step: a successful login lists rooms, and a failed room join
 * lists them again. handlemessage queues game and editor room messages for FixedUpdate, which also
 * paces this client's own Move and ShootingUpdate sends with the tickTock counter.
 * handleVoiceMessage queues voice room messages for Update. The public static fields (player
 * tables, clan data, settings, both connections) are shared with other components, and most
 * outgoing request methods send only while joinedroom or joinedVoiceRoom is set. Start must find a
 * PlayerIOSettings object carrying GameManagerMenu before any login, list or join method runs.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayerIOClient;


public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Start copies the inspector value into the static _currentBuildTarget. Platform checks
	/// elsewhere read one copy or the other, and only the instance copy is later rewritten for
	/// WebPlayerKongregate.
	/// </summary>
	public enum BuildTargetTypes
	{
		UnityEditor,
		WebPlayerKongregate,
		WebPlayerOther,
		AndroidGooglePlay,
		AndroidAmazon,
		AndroidNook,
		AndroidOther,
		AppleIOS,
		Standalone
	}
	
	/// <summary>
	/// These are the outcome codes of the asynchronous login, list, join and recovery calls.
	/// SetConnectionResults receives each one, stores it in connectionResultType and chooses the
	/// next menu screen from it.
	/// </summary>
	public enum ConnectionResultTypes
	{ 
		None,
		ListRoomsSuccessful, 
		ListRoomsFailed, 
		RoomConnectionSucessful, 
		RoomConnectionFailed, 
		LoginConnectionSucessful,
		LoginConnectionFailed,
		LoginConnectionFailedRetrying,
		RegistrationFailed,
		PasswordRecoveryEmailed,
		PasswordRecoveryFailed
	}
	/// <summary>
	/// Last outcome passed to SetConnectionResults; it is overwritten on every call, so it reflects
	/// only the most recent asynchronous result.
	/// </summary>
	[System.NonSerialized]
	public ConnectionResultTypes connectionResultType;
	
	
	/// <summary>
	/// Records which login path StartLoginConnection took, so that RestartLoginConnection can
	/// repeat exactly that path when a timed retry fires.
	/// </summary>
	public enum pioCurrentRoomConnectionTypes
	{
		None,
		GuestLogin,
		KongregateLogin,
		SimpleLogin,
		SimpleRegisterLogin,
		SimplePasswordRecovery
	}
	[System.NonSerialized]
	public pioCurrentRoomConnectionTypes pioCurrentRoomConnectionType;
	
	
	/// <summary>
	/// Start copies the inspector choice into the static _unityEditorController so other components
	/// can read it without a reference to this instance.
	/// </summary>
	public enum ControllerTypes
	{
		Mouse,
		TouchOrUnityRemote
	}
	public ControllerTypes unityEditorController;
	public static ControllerTypes _unityEditorController = ControllerTypes.Mouse;
	
	
	public static bool invertLook = false;
	public static bool autoLeveling = false;
	/// <summary>
	/// Update rewrites this every frame: true while no touches are on screen, false while any
	/// finger is down.
	/// </summary>
	public static bool allowAutoLeveling = true;
	public static bool isZoomingIn = false;
	
	
	public static bool allowTerrainSettings = false;
	
	public static bool allowVoiceChat = true;
	public static bool allowBloodEffects = true;
	public static bool allowHealthIndicator = false;
	public static bool allowEffectBloom = false;
	public static bool allowEffectGlare = false;
	public static bool allowEffectFog = true;
	public static bool allowEffectColorCorrection = false;
	public static bool allowEffectShadows = false;
	public static bool allowEffectAntiAlias = false;
	
	public static bool allowEffectAdvancedTextures = true;
	public static bool allowEffectPointLights = true;
	public static bool allowEffectParticles = false;
	public static bool allowEffectGunLights = true;
	public static bool allowEffectAdvancedWater = false;
	public static bool allowHDTextures = true;
	
	public static bool allowMusic = false;
	public static float musicVolume = 0.5f;
	public static float soundVolume = 0.5f;
	public static float voiceVolume = 1.0f;
	
	
	/// <summary>
	/// Update derives the remote fire-effect rate from this value as quality * 2 + 1 per second,
	/// and NetworkingPlayerShoot spawns tracer bullets only when it is above 0.
	/// </summary>
	public static int cachedGameQuality = 0;
	public static int updateToGameQuality = 0;
	
	
	/// <summary>
	/// Set true by the editor-room join callbacks or by a SetIsEditorServer message. While true,
	/// activateMenu and deActivateMenu leave the cursor alone and FixedUpdate uses its 20-step
	/// map-object flush interval.
	/// </summary>
	public static bool isEditorServer = false;
	/// <summary>
	/// Overwritten by the UpdateAllowEveryoneToEdit room message; when it turns false, non-creators
	/// are pushed back to the editor selection screen.
	/// </summary>
	public static bool allowEveryoneToEdit = true;
	
	
	/// <summary>
	/// The numeric values arrive from the server as an int in YourPlayerID and are cast straight to
	/// this enum. They also index GameModeStringTypes and the three gameMode bool arrays; for
	/// example TDM is 2, which maps to "Team Deathmatch".
	/// </summary>
	public enum GameModeTypes
	{
		NONE,
		SurvivalMMO,
		TDM,
		CTP,
		COOPSurvivalMMO,
		OFFLINE,
		TeamSurvivalMMO,
		FFA,
		TeamGunGame,
		WaveSurvival,
		Infection
	}
	[System.NonSerialized]	  
	public static GameModeTypes currentGameMode = GameModeTypes.TDM;
	
	
	/// <summary>
	/// Its length sizes the three gameMode bool arrays in Start. The ten entries line up with enum
	/// values 0 through 9, NONE through WaveSurvival.
	/// </summary>
	[System.NonSerialized]
	public static string[] GameModeStringTypes = new string[] { "None", 
		"FFA Survival MMO", 
		"Team Deathmatch", 
		"Capture The Point", 
		"Coop Survival MMO", 
		"Offline", 
		"Team Survival MMO", 
		"Free For All", 
		"Team Gun Game", 
		"Wave Survival"};
	
	
	/// <summary>
	/// Filled in Start; only indexes 1 to 3 (SurvivalMMO, TDM, CTP) are marked available.
	/// </summary>
	[System.NonSerialized]
	public static bool[] gameModeAvailableTypes;
	
		
	/// <summary>
	/// Filled in Start; every index except 0 (NONE) is marked for display.
	/// </summary>
	[System.NonSerialized]
	public static bool[] gameModeDisplayTypes;
	
	
	/// <summary>
	/// Filled in Start; indexes 0 (NONE) and 5 (OFFLINE) are marked hidden and the rest are not.
	/// </summary>
	[System.NonSerialized]
	public static bool[] gameModeIsHiddenTypes;
	
	
	/// <summary>
	/// Start looks this up on the PlayerIOSettings object. Almost every method writes its screen
	/// and message fields, so none of them can run before Start.
	/// </summary>
	private GameManagerMenu gameManagerMenu;
	[System.NonSerialized]
	public GameObject mapGuiDisplay;
	
	/// <summary>
	/// Instantiated once per remote voice-room player and named with the player id plus "Voice".
	/// </summary>
	public GameObject PlayerVoicePrefab;
	/// <summary>
	/// Instantiated once per remote game-room player and named with the bare player id. The
	/// GameObject.Find lookups in the message handlers rely on that naming.
	/// </summary>
	public GameObject PlayerPrefab;
	/// <summary>
	/// Spawned one unit above a killed remote player's position as the death effect.
	/// </summary>
	public GameObject DeadSplashPrefab;
	private GameObject _DeadSplash;
	
	public GameObject allyBulletPrefab;
	public GameObject enemyBulletPrefab;
	
	private int newUserID;
	/// <summary>
	/// Incremented on every AddMapObject and appended to objectName. PreResetGameVariables does not
	/// reset it, so names keep counting up across rooms.
	/// </summary>
	private int mapObjectsUniqueIDCounter;
	
	
	/// <summary>
	/// Set by whichever login success callback fires. ListRooms and all room join methods
	/// dereference it, so they need a completed login first.
	/// </summary>
	private Client pioCurrentLoginClient;
	/// <summary>
	/// Replaced on each game or editor room join. Its OnMessage event is wired to handlemessage,
	/// and the static field lets static methods such as ApplyDamageToMob send on it.
	/// </summary>
	public static Connection pioCurrentRoomConnection;
	/// <summary>
	/// Voice room connection, wired to handleVoiceMessage. It is kept separate so a voice room can
	/// stay joined alongside a game room.
	/// </summary>
	public static Connection pioVoiceRoomConnection;
	
	// 'public' variable criteria
	// will auto set variables = same variables in _instance
	// start _instance + 1 character lowercase
	public BuildTargetTypes currentBuildTarget;
	/// <summary>
	/// Static copy of currentBuildTarget taken in Start, so other classes can check the platform
	/// without an instance.
	/// </summary>
	public static BuildTargetTypes _currentBuildTarget = BuildTargetTypes.UnityEditor;
	
	
	public enum GameTypes
	{
		NONE,
		FutureOpsOnline,
		ZombieOpsOnline
	}
	[System.NonSerialized]	  
	public static GameTypes _currentGameType = GameTypes.FutureOpsOnline;
	// 'public' variable criteria
	
	
	public GameTypes currentGameType = GameTypes.FutureOpsOnline;
	
	public bool thisVersionIsPremium = true;
	/// <summary>
	/// Start sets this true only when the game type is ZombieOpsOnline and the build is premium.
	/// </summary>
	public static bool allowZombieOps = false;
	public static bool _thisVersionIsPremium = true;
	
	
	/// <summary>
	/// When set, every list and join method first points the client's multiplayer API at a local
	/// development server endpoint instead of the hosted servers.
	/// </summary>
	public bool forceDevServer = false;
	
	[System.NonSerialized]
	public string serviceRoomName = "$service-room$";
	
	/// <summary>
	/// Room type names passed to ListRooms and CreateJoinRoom. Game and editor rooms use different
	/// types, so each server list shows only its own kind.
	/// </summary>
	public string serverVersionRoomTypeToJoin = "ServerV1009";
	public string serverVersionEditorRoomTypeToJoin = "EditorV1009";
	
	/// <summary>
	/// Room type for voice rooms, used by ListVoiceRooms and both voice join methods.
	/// </summary>
	public string serverVersionVoiceRoomTypeToJoin = "ClanServerVoiceV1015";
	
	/// <summary>
	/// Filled from the third field of the OnKongregateAPILoaded string and passed to
	/// KongregateConnect.
	/// </summary>
	private string gameAuthToken = string.Empty;
	// Generate new Game ID from PlayerIO.com
	// Use this id for android, apple ios, web
	public string yourPlayerioGameID = "YourGameIDGoesHere";
	
	
	/// <summary>
	/// This flag gates most handlers that act on other players, so nothing is created for them
	/// before the server has told this client its own id. Only the two YourPlayerID handlers set
	/// it, and they only set it true, so once set it stays true across later rooms.
	/// </summary>
	private bool receivedMyPlayerID = false;
	
	// inputControllers store information
	[System.NonSerialized]
	public static string userid = string.Empty;
	[System.NonSerialized]
	public static string username = "Connecting";
	[System.NonSerialized]
	public string roomNameToJoin = string.Empty;
	[System.NonSerialized]
	public string gameModeName = "COOP MISSION";
	
	// other variables hidden from inspector
	public static int myTeamID = 0;
	public static int yourXP = 0;
	public static int yourXPNeededToLevel = 0;
	public static int yourLevel = 0;
	public static int userVirtualBalance = 0;
	public static int userPremiumBalance = 0;
	/// <summary>
	/// The default holds until a YourPlayerID message arrives. Handlers compare sender ids against
	/// it to skip this client's own echoes.
	/// </summary>
	public static string yourPlayerID = "999999";
	/// <summary>
	/// Set by the game-room YourPlayerID handler. OnApplicationPause re-lists rooms on resume only
	/// when it is set.
	/// </summary>
	public static bool hasJoinedAtleastOnce = false;
	/// <summary>
	/// Subtracted from every network y before positioning a remote player prefab; a network y of 10
	/// places the prefab at 7.5.
	/// </summary>
	private float playerPrefabYOffsetToSubtract = 2.5f;
	
	[System.NonSerialized]
	public string voiceRoomNameToJoin = string.Empty;
	/// <summary>
	/// Gates nearly every game-room send. It is cleared at the start of each join attempt, on pause
	/// and on forced disconnect, and set only by a join success callback.
	/// </summary>
	public static bool joinedroom = false;
	public static bool joinedVoiceRoom = false;
	/// <summary>
	/// Set to the id being joined. The OnlyJoinVoiceRoom error callback clears it again.
	/// </summary>
	public static string currentVoiceRoomID = string.Empty;
	
	[System.NonSerialized]
	private bool setSaveAccountInfo = false;
	
	[System.NonSerialized]
	private bool setMouseLock = false;
	[System.NonSerialized]
	private bool setMouseLockValue = true;
	
	[System.NonSerialized]
	private bool setGlobalMenuPosition = false;
	
	public static string mapNameToDownload = "The Docks";
	public static string mapNameToDisplay = "The Docks";
	public static string gameServerCreator = string.Empty;
	public static bool isInAClan = false;
	public static bool isLoggedInAsGuest = false;
	[System.NonSerialized]
	public static int playerSeeDistance = 2000;
	[System.NonSerialized]
	public static int playerShootDistance = 325;
	
	
	// voice info
	public static bool isClanServer = false;
	public static string gameServerClanID = string.Empty;
	public static string gameServerClanTag = string.Empty;
	public static string gameServerClanName = string.Empty;
	public static int gameServerMaxPerGroup = 0;
	public static string voiceServerClanTag;
	public static string voiceServerClanName;
	public static int voiceServerMaxPerGroup;
	public static bool isClanVoiceServer = false;
	public static string voiceServerClanID;
	
	[System.NonSerialized]
	public bool playerIsAlive;
	private GameObject weaponCamera;
	[System.NonSerialized]
	public bool showingFinalScoreboard;
	[System.NonSerialized]
	public int finalWinningTeam;
	/// <summary>
	/// Assigned in Start so other components can reach the live instance.
	/// </summary>
	public static GameManager thisInstance;
	
	[System.NonSerialized]
	public string usernameOfVoiceSpeaker = string.Empty;
	public static string voiceServerCreator = string.Empty;
	public static bool youAreAGuest = false;
	public static string yourInviteClanID = string.Empty;
	public static string yourInviteClanName = string.Empty;
	public static string yourApplicationClanID = string.Empty;
	public static string yourClanID = string.Empty;
	public static int yourClanRank = 0;
	public static string yourClanName = string.Empty;
	public static string yourClanTag = string.Empty;
	/// <summary>
	/// Updated from YourPlayerID (index 12) and from ChangeGroup messages that name this player.
	/// </summary>
	public static int yourVoiceGroupID = 1;
	public static string yourClanCreator = string.Empty;
	public static int yourClanVoiceServers = 0;
	public static int yourClanVoiceServersRank = 0;
	public static int yourClanGameServers = 0;
	public static int yourClanGameServersRank = 0;
	public static string yourProfileDescription = string.Empty;
	public static string yourCurrentGameServer = string.Empty;
	public static string yourCurrentGameServerMode = string.Empty;
	public static string yourCurrentGameServerMap = string.Empty;
	public static string yourCurrentVoiceServer = string.Empty;
	public static int yourProfileUpdatesAvailable = 0;
	public static int yourClanUpdatesAvailable = 0;
	public static int yourPing = 0;
	public static int yourVoicePing = 0;
	public static string profileClanID = string.Empty;
	public static string profileClanCreator = string.Empty;
	public static string profileClanName = string.Empty;
	public static string profileClanTag = string.Empty;
	public static string profileClanDescription = string.Empty;
	public static string profileClanWebSite = string.Empty;
	public static int profileClanVoiceServers = 0;
	public static int profileClanGameServers = 0;
	public static int profileClanTotalMembers = 0;
	public static int profileClanMaximumMembers = 0;
	public static string profileClanDate = string.Empty;
	public static int profileClanTotalKills = 0;
	public static int profileClanTotalDeaths = 0;
	/// <summary>
	/// Rebuilt on each ClanList message and keyed by the position of each string in the message;
	/// clanListTotalMembers uses the same positions.
	/// </summary>
	public static Dictionary<int, string> clanList = new Dictionary<int, string>();
	public static Dictionary<int, int> clanListTotalMembers = new Dictionary<int, int>();
	public static Dictionary<int, string> clanApplicationsList = new Dictionary<int, string>();
	/// <summary>
	/// Filled from ClanMembersListOnline with each name keyed by itself, so a repeated name becomes
	/// a single entry.
	/// </summary>
	public static Dictionary<string, string> clanMembersListOnline = new Dictionary<string, string>();
	public static Dictionary<string, string> clanMembersListOffline = new Dictionary<string, string>();
	/// <summary>
	/// Indexed by clan rank number: kickRankRequired 4 maps to "Moderator" and banIPRankRequired 5
	/// to "Administrator".
	/// </summary>
	public static string[] PermissionRankTypes = new string[] { "None", "Recruit", "Member", "Recruiter", "Moderator", "Administrator", "Leader", "Head", "Co-Founder", "Founder" };
	public static bool allowClanCreationButton = true;
	public static bool showProfiles = false;
	public static int kickVoteRequests = 2;
	public static int banVoteRequests = 2;
	public static int languageFlagRequests = 4;
	public static int hackingFlagRequests = 2;
	public static int kickRankRequired = 4;
	public static int banIPRankRequired = 5;
	public static int alliedOutpostSafeDistance = 220;
	public static float closestOutpostDistance = 0f;
	public static float closestOutpostDistanceDisplayed = 0f;
	
	
	/// <summary>
	/// Half-width in degrees of the random pitch and yaw spread added to each remote tracer, giving
	/// a range of -1.5 to +1.5.
	/// </summary>
	private float bulletConeAngle = 1.5f;
	
	[System.NonSerialized]	 
	public string[] ItemTypesHealth = new string[] { "Pain Killers", "Antibiotics", "Money", "Money" };
	
	[System.NonSerialized]	 
	public string[] ItemTypesWeapons = new string[] { "Scar-H", "Scar-H Silenced", "Double Barreled Shotgun", "AWM Sniper", "WA 2000 Sniper", "Axe", "Pistol" };
	[System.NonSerialized]	 
	public string[] ItemClasses = new string[] 
	{
		"Health",
		"Weapons"
	};
	
	
	public enum PlayerStateTypes
	{
		Idle,
		Shooting
	}
	[System.NonSerialized]	  
	public static PlayerStateTypes currentPlayerState = PlayerStateTypes.Idle;
	[System.NonSerialized]	 
	public static bool isPlayerShooting = false;
	
	
	/// <summary>
	/// Update recomputes this each frame from cachedGameQuality, so the initial value is only a
	/// placeholder.
	/// </summary>
	private float bulletFrequency = 6.0f;
	/// <summary>
	/// Time of the last remote fire-effect pass. Starting at -1 lets the first pass run at once.
	/// </summary>
	private float lastFireTime = -1;
	
	
	/// <summary>
	/// Update recomputes this from ping while spawning is blocked; the result is a whole number of
	/// seconds.
	/// </summary>
	public static float spawnFrequency = 6.0f;
	public static float lastSpawnTime = -1;
	/// <summary>
	/// Update sets this back to true once spawnFrequency seconds have passed since lastSpawnTime.
	/// The blocking side is outside the shown code.
	/// </summary>
	public static bool allowedToSpawn = true;
	public static float spawnTimeLeft = 0;
	
	
	// playerio room list message
	private List<Message> currentRoomMsgList = new List<Message>();
	private List<Message> clanVoiceRoomMsgList = new List<Message>();
	
	// keep an eye on the amount of players
	public static int totalPlayers = 1;
	public static int totalVoicePlayers = 1; 
	
	
	// players in game information
	public static Dictionary<string, PlayerProfile> players = new Dictionary<string, PlayerProfile>();
	/// <summary>
	/// Filled by ExtendedPlayerProfile from either room, and cleared by both the game and the voice
	/// reset methods.
	/// </summary>
	public static Dictionary<string, PlayerProfile> extendedPlayerProfiles = new Dictionary<string, PlayerProfile>();
	
	/// <summary>
	/// Keyed by player id; the matching voice GameObjects are named with the id plus "Voice".
	/// </summary>
	public static Dictionary<string, PlayerProfile> voicePlayers = new Dictionary<string, PlayerProfile>();
	
	/// <summary>
	/// Keyed by the server's map object id. FixedUpdate handlers ignore ids that are not present.
	/// </summary>
	public static Dictionary<string, MapObject> mapObjects = new Dictionary<string, MapObject>();
	
	// my tick tock before update to others
	private int tickTock = 5;
	
	// your own updated position so you can detect if a move has occurred
	private Vector3 yourUpdatedPosition = new Vector3 (0, 0, 0);
	// your own updated rotation so you can detect if a move has occurred
	private Vector3 yourUpdatedRotation = new Vector3 (0, 0, 0);
	// your own updated if shooting so you can detect if a move has occurred
	private bool yourUpdatedIsShooting = true;
	
	/// <summary>
	/// Set when a game room join succeeds and shown in the mini event log once a YourPlayerID
	/// profile arrives.
	/// </summary>
	private string loginMiniEventMessage = string.Empty;
	
	[System.NonSerialized]
	public GameObject[] capturePoints = new GameObject[5];
	[System.NonSerialized]
	public int cpAmountToUpdate = 100;


	/// <summary>
	/// Start fills updateLink, freeVersionLink and premiumVersionLink from the store-specific
	/// inspector links below, according to the build target and game type.
	/// </summary>
	public string updateLink = string.Empty;
	public string freeVersionLink = string.Empty;
	public string premiumVersionLink = string.Empty; 

	[System.NonSerialized]
	public string futureFreeLink = string.Empty;
	[System.NonSerialized]
	public string futurePremiumLink = string.Empty;
	public string freeFutureGoogle = string.Empty;
	public string futureGoogle = string.Empty;
	public string futureAmazon = string.Empty;
	
	[System.NonSerialized]
	public string zombieFreeLink = string.Empty;
	[System.NonSerialized]
	public string zombiePremiumLink = string.Empty;
	public string zombieGoogle = string.Empty;
	public string zombieAmazon = string.Empty;


	/// <summary>
	/// Unity calls this on focus loss and resume; Update also calls it with true before quitting on
	/// the mobile back key.
	/// </summary>
	void OnApplicationPause(bool pause) 
	{
		bool checkForGuiControls = true;
		// The check reads the instance field. Start rewrites WebPlayerKongregate to
		// AndroidGooglePlay on that field, so only the WebPlayerOther target skips the pause
		// handling.
		if (currentBuildTarget == BuildTargetTypes.WebPlayerOther)
		{
			checkForGuiControls = false;
		}
		if (checkForGuiControls == true)
		{
			if (pause)
			{
				// kill player
				// disconnect from multiplayer host
				Debug.Log("Disconnected from Pause");
				// The flags are cleared before disconnecting so that sends issued by other
				// components stop right away.
				joinedroom = false;
				joinedVoiceRoom = false;
				if (pioCurrentRoomConnection != null)
				{
					pioCurrentRoomConnection.Disconnect();
				}
				if (pioVoiceRoomConnection != null)
				{
					pioVoiceRoomConnection.Disconnect();
				}
				if (GlobalPlayerHealth._instance != null)
				{
					// The local player is killed so that on return they redeploy from the menu
					// instead of resuming where they stood.
					GlobalPlayerHealth._instance.SendMessage("Die");
				}
				// SetDeadControls only raises a request flag, so the cursor unlock takes effect on
				// the next Update.
				SetDeadControls();
				
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
				gameManagerMenu.loginTitleMessage = "Retrieving Server List";
				gameManagerMenu.processingMessage = "Retrieving Server List";
				
				// On the AndroidNook target pausing quits the application outright instead of
				// waiting for a resume.
				if (_currentBuildTarget == BuildTargetTypes.AndroidNook)
				{
					Application.Quit();
				}
			}
			else
			{
				// don't kill player
				// reconnect to multiplayer host
				if (hasJoinedAtleastOnce)
				{
					// On resume the room connection is already gone from the pause, so the player
					// is sent to a fresh server list. ListRooms needs the login client, which
					// hasJoinedAtleastOnce guarantees was created.
					if (GlobalPlayerHealth._instance != null)
					{
						GlobalPlayerHealth._instance.SendMessage("Die");
					}
					SetDeadControls();
					
					gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
					ListRooms();
					gameManagerMenu.loginTitleMessage = "Retrieving Server List";
					gameManagerMenu.processingMessage = "Retrieving Server List";
				}
			}
		}
	}
	
	
	/// <summary>
	/// The static copies are taken first so that later code in this method and other components see
	/// this build's settings. The method then picks the store links, disables blood on some Android
	/// targets, fills the game mode arrays, finds the menu, unlocks the cursor, restores saved
	/// login fields, and either starts the Kongregate handshake or shows the login screen.
	/// </summary>
	private void Start()
	{
		thisInstance = this;
		
		_thisVersionIsPremium = thisVersionIsPremium;
		_currentBuildTarget = currentBuildTarget;
		_currentGameType = currentGameType;
		
		// For a premium GooglePlay build of this game type, updateLink becomes futureGoogle; a
		// free GooglePlay build points it at freeFutureGoogle instead.
		if (currentGameType == GameTypes.FutureOpsOnline)
		{
			if (_currentBuildTarget == BuildTargetTypes.AndroidGooglePlay)
			{
				freeVersionLink = freeFutureGoogle;
				premiumVersionLink = futureGoogle;
				zombiePremiumLink = zombieGoogle;
				
				if (thisVersionIsPremium == true)
				{
					updateLink = futureGoogle;
				}
				else
				{
					updateLink = freeFutureGoogle;
				}
			}
			else if (_currentBuildTarget == BuildTargetTypes.AndroidAmazon)
			{
				// On AndroidAmazon only a premium build gets an updateLink; a free build keeps the
				// inspector value.
				premiumVersionLink = futureAmazon;
				zombiePremiumLink = zombieAmazon;
				
				if (thisVersionIsPremium == true)
				{
					updateLink = futureAmazon;
				}
			}
		}
	
		// For ZombieOpsOnline the premium and zombie links both point at the same store entry, and
		// allowZombieOps opens only for premium builds.
		if (currentGameType == GameTypes.ZombieOpsOnline)
		{
			if (thisVersionIsPremium)
			{
				allowZombieOps = true;
			}
			
			if (_currentBuildTarget == BuildTargetTypes.AndroidGooglePlay)
			{
				premiumVersionLink = zombieGoogle;
				zombiePremiumLink = zombieGoogle;
				
				if (thisVersionIsPremium == true)
				{
					updateLink = zombieGoogle;
				}
			}
			else if (_currentBuildTarget == BuildTargetTypes.AndroidAmazon)
			{
				premiumVersionLink = zombieAmazon;
				zombiePremiumLink = zombieAmazon;
				
				if (thisVersionIsPremium == true)
				{
					updateLink = zombieAmazon;
				}
			}
		}
		
		
		if (_currentBuildTarget == BuildTargetTypes.AndroidOther ||
			_currentBuildTarget == BuildTargetTypes.AndroidAmazon ||
			_currentBuildTarget == BuildTargetTypes.AndroidNook)
		{
			// Blood is switched off for the AndroidOther, AndroidAmazon and AndroidNook targets;
			// GooglePlay and iOS keep the default.
			allowBloodEffects = false;
		}
		
		
		_unityEditorController = unityEditorController;
		
		
		if (currentBuildTarget == BuildTargetTypes.WebPlayerKongregate)
		{
			// Only the instance field changes. The static _currentBuildTarget keeps
			// WebPlayerKongregate, which is what the Kongregate initialisation below tests.
			currentBuildTarget = BuildTargetTypes.AndroidGooglePlay;
		}
		
		// An array of GameModes that are available based on membership
		gameModeAvailableTypes = new bool[GameModeStringTypes.Length];
		gameModeAvailableTypes[0] = false;
		gameModeAvailableTypes[1] = true;
		gameModeAvailableTypes[2] = true;
		gameModeAvailableTypes[3] = true;
		gameModeAvailableTypes[4] = false;
		gameModeAvailableTypes[5] = false;
		gameModeAvailableTypes[6] = false;
		gameModeAvailableTypes[7] = false;
		gameModeAvailableTypes[8] = false;
		gameModeAvailableTypes[9] = false;
		
		// An array of GameModes to display
		gameModeDisplayTypes = new bool[GameModeStringTypes.Length];
		gameModeDisplayTypes[0] = false;
		gameModeDisplayTypes[1] = true;
		gameModeDisplayTypes[2] = true;
		gameModeDisplayTypes[3] = true;
		gameModeDisplayTypes[4] = true;
		gameModeDisplayTypes[5] = true;
		gameModeDisplayTypes[6] = true;
		gameModeDisplayTypes[7] = true;
		gameModeDisplayTypes[8] = true;
		gameModeDisplayTypes[9] = true;
		
		gameModeIsHiddenTypes = new bool[GameModeStringTypes.Length];
		gameModeIsHiddenTypes[0] = true;
		gameModeIsHiddenTypes[1] = false;
		gameModeIsHiddenTypes[2] = false;
		gameModeIsHiddenTypes[3] = false;
		gameModeIsHiddenTypes[4] = false;
		gameModeIsHiddenTypes[5] = true;
		gameModeIsHiddenTypes[6] = false;
		gameModeIsHiddenTypes[7] = false;
		gameModeIsHiddenTypes[8] = false;
		gameModeIsHiddenTypes[9] = false;

		// The scene must contain an object named PlayerIOSettings with a GameManagerMenu, or this
		// line throws and the rest of Start never runs.
		gameManagerMenu = (GameObject.Find("PlayerIOSettings")).GetComponent<GameManagerMenu>();
		serviceRoomName = "$service-room$";
		joinedroom = false;
		joinedVoiceRoom = false;
		
		// zero out the rotation
		yourUpdatedRotation *= 0;
		
		// Chat starts hidden; Update opens it with the Return key once a room is joined.
		gameManagerMenu.chatIsVisible = false;
	
		// remove screen lock
		activateMenu();
		
		// Loads previously set PlayerPrefs
		gameManagerMenu.usernameInputField = PlayerPrefs.GetString("usernameInputField");
		// The stored password is non-empty only when both the save-username and auto-login options
		// were on at the last save; see SaveAccountInformation.
		gameManagerMenu.passwordInputField = PlayerPrefs.GetString("passwordInputField");
		gameManagerMenu.saveUserName = PlayerPrefsX.GetBool("saveUserName");
		gameManagerMenu.autoLogin = PlayerPrefsX.GetBool("autoLogin");
		
		// Initialize the Kongregate API if web player
		if (_currentBuildTarget == BuildTargetTypes.WebPlayerKongregate)
		{
			// The browser-side script calls back into the PlayerIOSettings object by name, so
			// OnKongregateAPILoaded is reached only if this component sits on that object. If the
			// support script is absent, nothing happens and no login starts.
			Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('PlayerIOSettings', 'OnKongregateAPILoaded');};");
		}
		else
		{
			// Both branches show the login screen; the autoLogin flag does not start a login here.
			if (gameManagerMenu.autoLogin == true)
			{
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginScreen;
			}
			else
			{
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginScreen;
			}
		}
	}
	
	
	/// <summary>
	/// Awake runs before Start, so device sleep is disabled before any login begins.
	/// </summary>
	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}	
	
	
	/// <summary>
	/// Receives the Kongregate user data as one pipe-separated string and starts the matching
	/// login.
	/// </summary>
	void OnKongregateAPILoaded(string userInfoString)
	{
		// Splits on the pipe character: "123|Bob|abc" gives id "123", name "Bob" and token "abc".
		// A string with fewer than three parts throws at the indexing below.
		string[] userInformation = userInfoString.Split("|"[0]);
		
		userid = userInformation[0];
		username = userInformation[1];
		gameAuthToken = userInformation[2];
		
		// The comparison ignores case, so "Guest" or "GUEST" also takes the guest path and gets a
		// random guest id instead of the Kongregate one.
		if (username.ToLower() == "guest")
		{
			StartLoginConnection(pioCurrentRoomConnectionTypes.GuestLogin);
		}
		else
		{
			StartLoginConnection(pioCurrentRoomConnectionTypes.KongregateLogin);
		}
	}
	
	
	/// <summary>
	/// Persists the two checkboxes every time. The username is stored only when saveUserName is on,
	/// and the password only when autoLogin is also on; every other case writes empty strings.
	/// </summary>
	private void SaveAccountInformation()
	{
		PlayerPrefsX.SetBool("saveUserName", gameManagerMenu.saveUserName);
		PlayerPrefsX.SetBool("autoLogin", gameManagerMenu.autoLogin);
		
		if (gameManagerMenu.saveUserName)
		{
			PlayerPrefs.SetString("usernameInputField", gameManagerMenu.usernameInputField);
			
			if (gameManagerMenu.autoLogin)
			{
				PlayerPrefs.SetString("passwordInputField", gameManagerMenu.passwordInputField);
			}
			else
			{
				PlayerPrefs.SetString("passwordInputField", string.Empty);
			}
		}
		else
		{
			PlayerPrefs.SetString("usernameInputField", string.Empty);
			PlayerPrefs.SetString("passwordInputField", string.Empty);
		}
	}
	
	
	/// <summary>
	/// Invoked by name after a 10 second delay by the LoginConnectionFailedRetrying case. It
	/// repeats whatever path pioCurrentRoomConnectionType holds at that moment.
	/// </summary>
	private void RestartLoginConnection()
	{
		StartLoginConnection(pioCurrentRoomConnectionType);
	}
	
	
	/// <summary>
	/// Every branch ends in SetConnectionResults from a callback, and only the Kongregate failure
	/// maps to the retrying result. Guest, simple and registration failures return the user to a
	/// form.
	/// </summary>
	public void StartLoginConnection(pioCurrentRoomConnectionTypes passedpioCurrentRoomConnectionType)
	{
		pioCurrentRoomConnectionType = passedpioCurrentRoomConnectionType;
		
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginProcessingScreen;
		gameManagerMenu.loginTitleMessage = "Processing";
		
		// Save Account Information for next login
		SaveAccountInformation();
		
		// PlayerIO is initialised against this component on every login attempt, before any client
		// call below.
		PlayerIO.UnityInit(this);
		switch(pioCurrentRoomConnectionType)
		{
		// KONGREGATE
		case pioCurrentRoomConnectionTypes.KongregateLogin:
        		gameManagerMenu.processingMessage = "Processing Kongregate Account Login";
				// Uses the id and token captured by OnKongregateAPILoaded. A failure schedules an
				// automatic retry through SetConnectionResults.
				PlayerIO.QuickConnect.KongregateConnect(yourPlayerioGameID, userid, gameAuthToken, null,
				delegate(Client client) {
		            pioCurrentLoginClient = client;
					SetConnectionResults(ConnectionResultTypes.LoginConnectionSucessful);
				},
				delegate(PlayerIOError error) {
		            Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
					SetConnectionResults(ConnectionResultTypes.LoginConnectionFailedRetrying);
				});
			break;
		// GUEST
		case pioCurrentRoomConnectionTypes.GuestLogin:
				gameManagerMenu.processingMessage = "Processing Guest Login";
				// A guest id is "Guest" plus a number from 0 to 99999, for example "Guest4821".
				// Later handlers mark any id starting with "Guest" as a guest.
				System.Random rnd = new System.Random();
				userid = "Guest" + rnd.Next(0, 100000);
				PlayerIO.Connect(
				yourPlayerioGameID,           			//Game id (Get your own at playerio.com)
				"public",              					//Connection id, default is public
				userid,                					//Username
				null,               					//User auth. Can be left out if authentication is disabled on server
				null,                  					//Partner id
				null,                 					//PlayerInsight segments
				delegate(Client client) {   			//Success callback
					pioCurrentLoginClient = client;
					isLoggedInAsGuest = true;
					SetConnectionResults(ConnectionResultTypes.LoginConnectionSucessful);
				},
				delegate(PlayerIOError error) {         //Error callback
					Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
		            SetConnectionResults(ConnectionResultTypes.LoginConnectionFailed);
		        }
				);
			break;
		case pioCurrentRoomConnectionTypes.SimpleLogin:
				gameManagerMenu.processingMessage = "Processing Account Login";
				// The typed username becomes userid before the call, whether or not the login
				// later succeeds.
				userid = gameManagerMenu.usernameInputField;
				PlayerIO.QuickConnect.SimpleConnect(yourPlayerioGameID, gameManagerMenu.usernameInputField, gameManagerMenu.passwordInputField, null,
				delegate(Client client) {
		            pioCurrentLoginClient = client;
					SetConnectionResults(ConnectionResultTypes.LoginConnectionSucessful);
				},
				delegate(PlayerIOError error) {
					Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
		            SetConnectionResults(ConnectionResultTypes.LoginConnectionFailed);
				});
			break;
		case pioCurrentRoomConnectionTypes.SimpleRegisterLogin:
				gameManagerMenu.processingMessage = "Processing Account Registration";
				userid = gameManagerMenu.usernameInputField;
				// The typed email is sent with the registration; the remaining optional
				// registration arguments are passed as null.
				PlayerIO.QuickConnect.SimpleRegister(yourPlayerioGameID, gameManagerMenu.usernameInputField, gameManagerMenu.passwordInputField, gameManagerMenu.emailInputField, null, null, null, null, null,
				delegate(Client client) {
		            pioCurrentLoginClient = client;
					SetConnectionResults(ConnectionResultTypes.LoginConnectionSucessful);
				},
				delegate(PlayerIORegistrationError error) {
					Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
		            SetConnectionResults(ConnectionResultTypes.RegistrationFailed);
				});
			break;
		case pioCurrentRoomConnectionTypes.SimplePasswordRecovery:
				gameManagerMenu.processingMessage = "Processing Password Recovery";
				// A successful recovery only emails the user and returns to the login screen; it
				// does not log in.
				PlayerIO.QuickConnect.SimpleRecoverPassword(yourPlayerioGameID, gameManagerMenu.usernameInputField,
				delegate() {
					Debug.Log("Password Recovery Emailed");
		            SetConnectionResults(ConnectionResultTypes.PasswordRecoveryEmailed);
				},
				delegate(PlayerIOError error) {
					Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
		            SetConnectionResults(ConnectionResultTypes.PasswordRecoveryFailed);
				});
			break;
			}
		}
	
	
	
	
	/// <summary>
	/// Called at the start of every game or editor room join and on forced disconnect, so that
	/// nothing from the previous room survives into the next.
	/// </summary>
	private void PreResetGameVariables()
	{
		foreach(KeyValuePair<string, PlayerProfile> player in players)
		{
			// Profiles are flagged as gone before the tables are cleared, so any component still
			// holding a profile reference sees it as out of the game.
			player.Value.isInThisGame = false;
			
			// remove all players
			if (GameObject.Find(player.Key))
			{
				// Remote player objects are named with the player id, which is how this lookup
				// finds them.
				GameObject gamePlayer = GameObject.Find(player.Key);
				Destroy(gamePlayer);
			}
		}
		players.Clear();
		extendedPlayerProfiles.Clear();
		// Runs after the Clear, so totalPlayers becomes 0.
		totalPlayers = players.Count;
		
		
		// clear out all mapObjects
		mapObjects.Clear();
	}
	
	
	
	/// <summary>
	/// Requires a prior login because pioCurrentLoginClient is dereferenced unconditionally. The
	/// success callback replaces the room list and sorts it with GameManagerMenu.SortByOnlineUsers,
	/// and both outcomes go to SetConnectionResults.
	/// </summary>
	public void ListRooms()
	{
		if (forceDevServer)
		{
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
		gameManagerMenu.loginTitleMessage = "Retrieving Server List";
		gameManagerMenu.processingMessage = "Retrieving Server List";
		
		pioCurrentLoginClient.Multiplayer.ListRooms(serverVersionRoomTypeToJoin, null, 0, 0, delegate (RoomInfo[] passedRoomInfoArray)
	    {
			// overrides the existing list with new approach
	        gameManagerMenu.roomInfoList.Clear();
	        // The list is cleared before the new rooms are added, so rooms that have closed since
	        // the last listing disappear from it.
	        gameManagerMenu.roomInfoList.AddRange(passedRoomInfoArray);
			gameManagerMenu.roomInfoList.Sort(GameManagerMenu.SortByOnlineUsers);
			
	        SetConnectionResults(ConnectionResultTypes.ListRoomsSuccessful);
	    },
		delegate(PlayerIOError error)
	    {
			Debug.Log("Error Joining Room: " + error.ToString());
	        SetConnectionResults(ConnectionResultTypes.ListRoomsFailed);
	    });
	}
	
	
	
	/// <summary>
	/// SceneLoaded calls this when no room name was chosen, so the client creates a new game room
	/// or joins one with the same generated id.
	/// </summary>
	private void CreateOrJoinRoom()
	{
		// joinedroom is cleared before the reset and disconnect so that sends made meanwhile by
		// other components are suppressed until the new join succeeds.
		joinedroom = false;
		PreResetGameVariables();
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.JoinRoomProcessingScreen;
		gameManagerMenu.loginTitleMessage = "Processing";
		gameManagerMenu.processingTypeMessage = "CONNECTING";
		gameManagerMenu.processingMessage = "Joining Server";
		
		if (GlobalPlayerHealth._instance != null)
		{
			// Health is restored to 100 before joining, so the new room starts with a full-health
			// player who is not yet alive.
			GlobalPlayerHealth._instance.SendMessage("SetHealth", 100);
		}
		playerIsAlive = false;
		
		// The previous room connection is dropped before creating the next, so only one game room
		// connection is active.
		if (pioCurrentRoomConnection != null)
		{
			pioCurrentRoomConnection.Disconnect();
		}
		
		if (forceDevServer)
		{
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
		System.TimeSpan localClientTimeSpan = System.DateTime.Now.TimeOfDay;
		System.TimeSpan timeNow = System.DateTime.UtcNow.TimeOfDay;
		int uniqueTimeNumber = (int)timeNow.TotalSeconds + (int)localClientTimeSpan.TotalSeconds;
		string roomIDToCreate = "1." + timeNow.Hours + "." + timeNow.Minutes + "." + timeNow.Seconds;
		
	    pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
	        roomIDToCreate,							//Room id. If set to null a random roomid is used
	        serverVersionRoomTypeToJoin,			//The room type started on the server
	        true,									//Should the room be visible in the lobby?
	        gameManagerMenu.roomDataToSend,			//Data that can be used by the server to create a new room
	        null,
	        delegate(Connection connection) {
	            pioCurrentRoomConnection = connection;
	            // Subscribing only on success means messages are queued for FixedUpdate only from
	            // a live connection.
	            pioCurrentRoomConnection.OnMessage += handlemessage;
	            joinedroom = true;
		        SetConnectionResults(ConnectionResultTypes.RoomConnectionSucessful);
	        },
	        delegate(PlayerIOError error) {
	            Debug.Log("Error Joining Room: " + error.ToString());
	            SetConnectionResults(ConnectionResultTypes.RoomConnectionFailed);
	        });
	    
	}
	
	
	
	/// <summary>
	/// Used when a room name was picked from the list. CreateJoinRoom is still used, so a room with
	/// that id that has since closed is created again.
	/// </summary>
	private void OnlyJoinRoom()
	{
		joinedroom = false;
		PreResetGameVariables();
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.JoinRoomProcessingScreen;
		gameManagerMenu.loginTitleMessage = "Processing";
		gameManagerMenu.processingTypeMessage = "CONNECTING";
		gameManagerMenu.processingMessage = "Joining Server";
		
		if (GlobalPlayerHealth._instance != null)
		{
			GlobalPlayerHealth._instance.SendMessage("SetHealth", 100);
		}
		playerIsAlive = false;
		
		if (pioCurrentRoomConnection != null)
		{
			pioCurrentRoomConnection.Disconnect();
		}
		
		if (forceDevServer)
		{
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
	    pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
	        roomNameToJoin,							//Room id. If set to null a random roomid is used
	        serverVersionRoomTypeToJoin,			//The room type started on the server
	        true,									//Should the room be visible in the lobby?
	        gameManagerMenu.roomDataToSend,			//Data that can be used by the server to create a new room
	        null,
	        delegate(Connection connection) {
	            pioCurrentRoomConnection = connection;
	            pioCurrentRoomConnection.OnMessage += handlemessage;
	            joinedroom = true;
		        SetConnectionResults(ConnectionResultTypes.RoomConnectionSucessful);
	        },
	        delegate(PlayerIOError error) {
	            Debug.Log("Error Joining Room: " + error.ToString());
	            SetConnectionResults(ConnectionResultTypes.RoomConnectionFailed);
	        });
	    
		// The id has already been passed to CreateJoinRoom, so clearing it here affects only the
		// next SceneLoaded choice, which will then create a new room.
		roomNameToJoin = string.Empty;
	}
	
	
	
	
	/// <summary>
	/// Lists only editor room types and shows them on the MyServerList screen; the results share
	/// roomInfoList with the game server list.
	/// </summary>
	public void ListEditorRooms()
	{
		if (forceDevServer)
		{
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.MyServerList;
		gameManagerMenu.loginTitleMessage = "Retrieving Server List";
		gameManagerMenu.processingMessage = "Retrieving Server List";
		
		pioCurrentLoginClient.Multiplayer.ListRooms(serverVersionEditorRoomTypeToJoin, null, 0, 0, delegate (RoomInfo[] passedRoomInfoArray)
	    {
			// overrides the existing list with new approach
	        gameManagerMenu.roomInfoList.Clear();
	        gameManagerMenu.roomInfoList.AddRange(passedRoomInfoArray);
			gameManagerMenu.roomInfoList.Sort(GameManagerMenu.SortByOnlineUsers);
			
	        SetConnectionResults(ConnectionResultTypes.ListRoomsSuccessful);
	    },
		delegate(PlayerIOError error)
	    {
			Debug.Log("Error Joining Room: " + error.ToString());
	        SetConnectionResults(ConnectionResultTypes.ListRoomsFailed);
	    });
	}
	
	
	
	/// <summary>
	/// Like CreateOrJoinRoom but with the editor room type and the "3." id prefix, and a successful
	/// join also turns on isEditorServer.
	/// </summary>
	private void CreateOrJoinEditorRoom()
	{
		joinedroom = false;
		PreResetGameVariables();
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.JoinRoomProcessingScreen;
		gameManagerMenu.loginTitleMessage = "Processing";
		gameManagerMenu.processingTypeMessage = "CONNECTING";
		gameManagerMenu.processingMessage = "Joining Server";
		
		if (GlobalPlayerHealth._instance != null)
		{
			GlobalPlayerHealth._instance.SendMessage("SetHealth", 100);
		}
		playerIsAlive = false;
		
		if (pioCurrentRoomConnection != null)
		{
			pioCurrentRoomConnection.Disconnect();
		}
		
		if (forceDevServer)
		{
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
		System.TimeSpan localClientTimeSpan = System.DateTime.Now.TimeOfDay;
		System.TimeSpan timeNow = System.DateTime.UtcNow.TimeOfDay;
		int uniqueTimeNumber = (int)timeNow.TotalSeconds + (int)localClientTimeSpan.TotalSeconds;
		string roomIDToCreate = "3." + timeNow.Hours + "." + timeNow.Minutes + "." + timeNow.Seconds;
		
	    pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
	        roomIDToCreate,							//Room id. If set to null a random roomid is used
	        serverVersionEditorRoomTypeToJoin,			//The room type started on the server
	        true,									//Should the room be visible in the lobby?
	        gameManagerMenu.roomDataToSend,			//Data that can be used by the server to create a new room
	        null,
	        delegate(Connection connection) {
	            pioCurrentRoomConnection = connection;
	            pioCurrentRoomConnection.OnMessage += handlemessage;
	            joinedroom = true;
				// Setting isEditorServer on join makes FixedUpdate flush map object edits and
				// stops cursor locking.
				isEditorServer = true;
		        SetConnectionResults(ConnectionResultTypes.RoomConnectionSucessful);
	        },
	        delegate(PlayerIOError error) {
	            Debug.Log("Error Joining Room: " + error.ToString());
	            SetConnectionResults(ConnectionResultTypes.RoomConnectionFailed);
	        });
	}
	
	
	
	/// <summary>
	/// Joins the editor room named in roomNameToJoin, then clears the name so the next EditorLoaded
	/// creates a room instead.
	/// </summary>
	private void OnlyJoinEditorRoom()
	{
		joinedroom = false;
		PreResetGameVariables();
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.JoinRoomProcessingScreen;
		gameManagerMenu.loginTitleMessage = "Processing";
		gameManagerMenu.processingTypeMessage = "CONNECTING";
		gameManagerMenu.processingMessage = "Joining Server";
		
		if (GlobalPlayerHealth._instance != null)
		{
			GlobalPlayerHealth._instance.SendMessage("SetHealth", 100);
		}
		playerIsAlive = false;
		
		if (pioCurrentRoomConnection != null)
		{
			pioCurrentRoomConnection.Disconnect();
		}
		
		if (forceDevServer)
		{
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
	    pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
	        roomNameToJoin,							//Room id. If set to null a random roomid is used
	        serverVersionEditorRoomTypeToJoin,			//The room type started on the server
	        true,									//Should the room be visible in the lobby?
	        gameManagerMenu.roomDataToSend,			//Data that can be used by the server to create a new room
	        null,
	        delegate(Connection connection) {
	            pioCurrentRoomConnection = connection;
	            pioCurrentRoomConnection.OnMessage += handlemessage;
	            joinedroom = true;
				isEditorServer = true;
		        SetConnectionResults(ConnectionResultTypes.RoomConnectionSucessful);
	        },
	        delegate(PlayerIOError error) {
	            Debug.Log("Error Joining Room: " + error.ToString());
	            SetConnectionResults(ConnectionResultTypes.RoomConnectionFailed);
	        });
	    
		roomNameToJoin = string.Empty;
	}
	
	
	
	
	/// <summary>
	/// Called before every voice join and on voice forced disconnect. It also empties
	/// extendedPlayerProfiles, which the game room shares.
	/// </summary>
	private void PreResetVoiceServerVariables()
	{
		Debug.Log("Resetting Voice Variables");
		foreach(KeyValuePair<string, PlayerProfile> player in voicePlayers)
		{
			player.Value.isInThisGame = false;
			
			// remove all players
			if (GameObject.Find(player.Key + "Voice"))
			{
				// Voice objects carry the "Voice" suffix, so this never removes the game-room
				// object of the same player.
				GameObject gamePlayer = GameObject.Find(player.Key + "Voice");
				Destroy(gamePlayer);
			}
		}
		voicePlayers.Clear();
		extendedPlayerProfiles.Clear();
		// Runs after the Clear, so totalVoicePlayers becomes 0.
		totalVoicePlayers = voicePlayers.Count;
	}
	
	
	
	/// <summary>
	/// Same flow as ListRooms but for voice room types. It fills voiceRoomInfoList and reports
	/// through the same list result codes.
	/// </summary>
	public void ListVoiceRooms()
	{
		if (forceDevServer)
		{
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceServerList;
		gameManagerMenu.loginTitleMessage = "Retrieving Voice Server List";
		gameManagerMenu.processingMessage = "Retrieving Voice Server List";
		
		pioCurrentLoginClient.Multiplayer.ListRooms(serverVersionVoiceRoomTypeToJoin, null, 0, 0, delegate (RoomInfo[] passedRoomInfoArray)
	    {
			// overrides the existing list with new approach
	        gameManagerMenu.voiceRoomInfoList.Clear();
	        gameManagerMenu.voiceRoomInfoList.AddRange(passedRoomInfoArray);
			gameManagerMenu.voiceRoomInfoList.Sort(GameManagerMenu.SortByOnlineUsers);
			
	        SetConnectionResults(ConnectionResultTypes.ListRoomsSuccessful);
	    },
		delegate(PlayerIOError error)
	    {
			Debug.Log("Error Joining Room: " + error.ToString());
	        SetConnectionResults(ConnectionResultTypes.ListRoomsFailed);
	    });
	}
	
	
	
	/// <summary>
	/// Unlike the game joins, this shows the voice menu at once and never calls
	/// SetConnectionResults; a failed join is only logged.
	/// </summary>
	private void CreateOrJoinVoiceRoom()
	{
		Debug.Log("CreateOrJoinVoiceRoom");
		joinedVoiceRoom = false;
		PreResetVoiceServerVariables();
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceMenu;
		gameManagerMenu.loginTitleMessage = "Processing";
		gameManagerMenu.processingTypeMessage = "CONNECTING";
		gameManagerMenu.processingMessage = "Joining Server";
		
		if (pioVoiceRoomConnection != null)
		{
			pioVoiceRoomConnection.Disconnect();
		}
		
		if (forceDevServer)
		{
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
		System.TimeSpan localClientTimeSpan = System.DateTime.Now.TimeOfDay;
		System.TimeSpan timeNow = System.DateTime.UtcNow.TimeOfDay;
		int uniqueTimeNumber = (int)timeNow.TotalSeconds + (int)localClientTimeSpan.TotalSeconds;
		string roomIDToCreate = "2." + timeNow.Hours + "." + timeNow.Minutes + "." + timeNow.Seconds;
		
	    pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
	        roomIDToCreate,					//Room id. If set to null a random roomid is used
	        serverVersionVoiceRoomTypeToJoin,		//The room type started on the server
	        true,									//Should the room be visible in the lobby?
	        gameManagerMenu.voiceRoomDataToSend,		//Data that can be used by the server to create a new room
	        null,
	        delegate(Connection connection2) {
	            pioVoiceRoomConnection = connection2;
	            pioVoiceRoomConnection.OnMessage += handleVoiceMessage;
	            joinedVoiceRoom = true;
		        // The callback captures the local id, so currentVoiceRoomID is set only once the
		        // join has actually succeeded.
		        currentVoiceRoomID = roomIDToCreate;
	        },
	        delegate(PlayerIOError error) {
	            Debug.Log("Error Joining Room: " + error.ToString());
	        });
	    
	}
	
	
	
	/// <summary>
	/// Joins the voice room named in voiceRoomNameToJoin and clears the name for next time.
	/// </summary>
	private void OnlyJoinVoiceRoom()
	{
		Debug.Log("OnlyJoinVoiceRoom");
		joinedVoiceRoom = false;
		PreResetVoiceServerVariables();
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceMenu;
		gameManagerMenu.loginTitleMessage = "Processing";
		gameManagerMenu.processingTypeMessage = "CONNECTING";
		gameManagerMenu.processingMessage = "Joining Server";
		
		if (pioVoiceRoomConnection != null)
		{
			pioVoiceRoomConnection.Disconnect();
		}
		
		if (forceDevServer)
		{
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
	    pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
	        voiceRoomNameToJoin,					//Room id. If set to null a random roomid is used
	        serverVersionVoiceRoomTypeToJoin,		//The room type started on the server
	        true,									//Should the room be visible in the lobby?
	        gameManagerMenu.voiceRoomDataToSend,		//Data that can be used by the server to create a new room
	        null,
	        delegate(Connection connection2) {
	            pioVoiceRoomConnection = connection2;
	            pioVoiceRoomConnection.OnMessage += handleVoiceMessage;
	            joinedVoiceRoom = true;
	        },
	        delegate(PlayerIOError error) {
	            Debug.Log("Error Joining Room: " + error.ToString());
		        currentVoiceRoomID = string.Empty;
				voiceRoomNameToJoin = string.Empty;
	        });
		// These two lines run right after the request is issued, before either callback.
		// currentVoiceRoomID therefore holds the requested id at once, and the error callback
		// empties it again if the join fails.
		currentVoiceRoomID = voiceRoomNameToJoin;
		voiceRoomNameToJoin = string.Empty;
	}
	/// <summary>
	/// Source for the clanSearchStart and clanSearchEnd bounds sent by RequestClanListByAlphabet;
	/// element 0 is an empty string.
	/// </summary>
	public static string[] AlphabetArray = new string[] { string.Empty, "0", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
	public static string clanSearchStart = string.Empty;
	/// <summary>
	/// Together with the empty clanSearchStart, these are the default bounds sent when no letters
	/// have been chosen.
	/// </summary>
	public static string clanSearchEnd = "0";
	
	
	
	
	/// <summary>
	/// The outcome is stored first, and then each case sets the menu title and screen. Some cases
	/// chain further work: a login success lists rooms, a room join failure lists them again, and a
	/// Kongregate failure schedules a retry.
	/// </summary>
	private void SetConnectionResults(ConnectionResultTypes passedConnectionResultType)
	{
		connectionResultType = passedConnectionResultType;
		
		switch(passedConnectionResultType)
		{
			// The room list request is made straight away; the menu moves on when the list result
			// comes back through this method again.
			case ConnectionResultTypes.LoginConnectionSucessful:
				gameManagerMenu.loginTitleMessage = "Login was Successful";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
				
				// request the room list
				ListRooms();
				// Saving is deferred to the next Update, which calls SaveAccountInformation once.
				setSaveAccountInfo = true;
				break;
			// Joining is not the end of the handshake. The menu waits on the profile screen until
			// a YourPlayerID message arrives in FixedUpdate.
			case ConnectionResultTypes.RoomConnectionSucessful:
				gameManagerMenu.loginTitleMessage = "Server Join was Successful";
				gameManagerMenu.processingTypeMessage = "AUTHENTICATING";
				gameManagerMenu.processingMessage = "Requesting Player Profile";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.RequestPlayerProfileProcessingScreen;
				
				
				loginMiniEventMessage = "Logged in & Joined Server.";
				break;
			case ConnectionResultTypes.LoginConnectionFailed:
				gameManagerMenu.loginTitleMessage = "Login has Failed - Please Try Again";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginScreen;
				break;
			case ConnectionResultTypes.RoomConnectionFailed:
				gameManagerMenu.loginTitleMessage = "Server Join has Failed - Please Try Again";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
				// After a failed join the list is fetched again, so the user picks from current
				// rooms.
				ListRooms();
				break;
			case ConnectionResultTypes.LoginConnectionFailedRetrying:
				gameManagerMenu.loginTitleMessage = "Login has Failed - Retrying";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginFailedRetryingScreen;
				// loginAttempts rises on each automatic retry; after three failures it reads 3,
				// each retry fired 10 seconds after its failure.
				gameManagerMenu.loginAttempts++;
				
				// try reconnecting every 10 seconds
				Invoke("RestartLoginConnection", 10);
				break;
			case ConnectionResultTypes.RegistrationFailed:
				gameManagerMenu.loginTitleMessage = "Registration has Failed - Please Try Again";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.RegisterScreen;
				break;
			case ConnectionResultTypes.PasswordRecoveryEmailed:
				gameManagerMenu.loginTitleMessage = "Password Recovery Email Sent To You";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginScreen;
				break;
			case ConnectionResultTypes.PasswordRecoveryFailed:
				gameManagerMenu.loginTitleMessage = "Password Recovery has Failed - Please Try Again";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.PasswordRecoveryScreen;
				break;
			case ConnectionResultTypes.ListRoomsSuccessful:
				gameManagerMenu.loginTitleMessage = "Update to Server List was Successful";
				// The screen is left unchanged, so a list result does not pull the user off
				// another menu page.
				if (gameManagerMenu.displayScreenType == GameManagerMenu.DisplayScreenTypes.ServerList)
				{
					gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
				}
				break;
			case ConnectionResultTypes.ListRoomsFailed:
				gameManagerMenu.loginTitleMessage = "Update to Server List has Failed - Please Try Again";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
				break;
			}
		}
	
	
	// queue game room messages for FixedUpdate
	private void handlemessage(object sender, Message m)
	{
		// Only queues the message; nothing is applied here, so game state changes only during
		// FixedUpdate.
		currentRoomMsgList.Add(m);
	}
	
	
	// queue voice room messages for Update
	private void handleVoiceMessage(object sender, Message m)
	{
		// Only queues the message; Update applies it on the next frame and then clears the list.
		clanVoiceRoomMsgList.Add(m);
	}
	
	
	/// <summary>
	/// Drains the voice message queue first, then runs per-frame game timers, the mobile back key,
	/// touch state and the deferred requests raised by other methods.
	/// </summary>
	void Update()
	{
		// handle voice chat messages
		foreach(Message m in clanVoiceRoomMsgList)
		{
			// Many of these cases repeat the clan handlers in FixedUpdate, so clan screens work
			// the same whichever room delivered the reply.
			switch (m.Type)
			{
				
				case "ClanApplications":
					// Applications are keyed by their position in the message, 0 to Count - 1, so
					// the list is rebuilt in server order.
					clanApplicationsList.Clear();
					for (int iNumber = 0; iNumber < m.Count; iNumber++)
					{
						clanApplicationsList[iNumber] = m.GetString((uint)iNumber);
					}
					break;
				
				case "AcceptClanApplication":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					// RequestClanApplications sends only over the game room connection, so while
					// only a voice room is joined the reload request is not sent.
					if (m.GetBoolean(1))
					{
						// accepted clan application successfully so reload application list
						RequestClanApplications();
					}
					break;
				
				case "DenyClanApplication":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					if (m.GetBoolean(1))
					{
						// denied clan application successfully so reload application list
						RequestClanApplications();
					}
					break;
				
				// The field order is fixed: 0 id, 1 creator, 2 name, 3 tag, 4 description, 5 web
				// site, 6 and 7 voice and game server counts, 8 and 9 total and maximum members,
				// 10 date, 11 and 12 kills and deaths.
				case "ClanProfile":
					showProfiles = true;
					profileClanID = m.GetString(0);
					profileClanCreator = m.GetString(1);
					profileClanName = m.GetString(2);
					profileClanTag = m.GetString(3);
					profileClanDescription = m.GetString(4);
					profileClanWebSite = m.GetString(5);
					profileClanVoiceServers = m.GetInt(6);
					profileClanGameServers = m.GetInt(7);
					profileClanTotalMembers = m.GetInt(8);
					profileClanMaximumMembers = m.GetInt(9);
					profileClanDate = m.GetString(10);
					profileClanTotalKills = m.GetInt(11);
					profileClanTotalDeaths = m.GetInt(12);
					break;
				
				case "ApplyToClan":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					break;
				
				case "ClanList":
					clanList.Clear();
					for (int iNumber = 0; iNumber < m.Count; iNumber++)
					{
						clanList[iNumber] = m.GetString((uint)iNumber);
					}
					break;
				
				case "ClanListTotalMembers":
					clanListTotalMembers.Clear();
					for (int iNumber = 0; iNumber < m.Count; iNumber++)
					{
						clanListTotalMembers[iNumber] = m.GetInt((uint)iNumber);
					}
					break;
				
				// The voice room writes the voiceServer fields, but the same isClanServer flag the
				// game room writes.
				case "ServersSettings":
					isClanServer = m.GetBoolean(0);
					voiceServerClanID = m.GetString(1);
					voiceServerClanTag = m.GetString(2);
					voiceServerClanName = m.GetString(3);
					voiceServerMaxPerGroup = m.GetInt(4);
					break;
				
				case "Ping":
					// The server's Ping is answered immediately; the measured result comes back
					// later as YourPing.
					pioVoiceRoomConnection.Send("Ping");
					break;
				
				case "YourPing":
					yourVoicePing = m.GetInt(0);
					break;
				
				case "ServerEventMessage":
					gameManagerMenu.MiniEventTextCompleted(m.GetString(0), false, ChatEntry.EntryTypes.None);
					break;
				
				case "ChangeGroup":	
					// The group change is copied to yourVoiceGroupID when it names this player,
					// and to the voicePlayers entry for any player already known.
					if (m.GetString(0) == yourPlayerID)
					{
						yourVoiceGroupID = m.GetInt(1);
					}
					
					if (voicePlayers.ContainsKey(m.GetString(0)))
					{
						voicePlayers[m.GetString(0)].groupID = m.GetInt(1);
					}
					
					break;
				
				case "VoiceChat":
					// skip yourself, unless testing purposes
					usernameOfVoiceSpeaker = m.GetString(0);
					// Own echoes are skipped, and packets are played only once this client knows
					// its id, voice is enabled and the speaker's voice object exists.
					if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true)
					{
						if (allowVoiceChat == true)
						{
							if (voicePlayers.ContainsKey(m.GetString(0)))
							{
								if (voicePlayers[m.GetString(0)].playerGameObject != null)
								{
									// Message layout: 0 speaker id, 1 length, 2 sample bytes, 3
									// compression, 4 sample size, 5 frequency. Fields 1 to 5
									// follow the order in which VoiceChat sends them.
									VoiceChatPacket packet = new VoiceChatPacket();
									// The compression code travels as an int and is narrowed to a
									// byte before the enum cast, mirroring the (int)(byte) cast on
									// send.
									packet.Compression = (VoiceChatCompression)(byte)m.GetInt(3);
									packet.Length = m.GetInt(1);
									packet.Data = m.GetByteArray(2);
									packet.NetworkId = m.GetString(0);
									packet.SampleSize = m.GetInt(4);
									packet.Frequency = m.GetInt(5);
									// The packet goes to the speaker's VoiceChatNetworkProxy,
									// which was captured when that player's voice object was
									// created in PlayerJoined.
									voicePlayers[m.GetString(0)].playerVoiceNetworkProxy.OnNewSampleReceived(packet);
								}
							}
						}
					}
					break;
				
				case "ClanPromote":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					break;
				
				case "ClanDemote":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					break;
				
				case "ClanGameServersPromote":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					break;
				
				case "ClanGameServersDemote":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					break;
				
				case "ClanVoiceServersPromote":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					break;
				
				case "ClanVoiceServersDemote":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					break;
				
				case "KickFromClan":
					gameManagerMenu.loginTitleMessage = m.GetString(0);
					if (m.GetBoolean(1))
					{
					}
					break;
				
				// Field layout shared with the game-room handler: 0 player id, 1 guest flag, 2 to
				// 14 clan and profile data, 15 level, 16 XP, 17 to 25 kill, kick, ban and flag
				// counts, 26 to 29 current servers, and 30 to 31 pending update counts.
				case "ExtendedPlayerProfile":
					Debug.Log("ExtendedPlayerProfile");
					showProfiles = true;
					
					// Only this player's own profile copies into the static "your" fields; fields
					// 17 to 25 are kept only in the dictionary entry.
					if (yourPlayerID == m.GetString(0))
					{
						youAreAGuest = m.GetBoolean(1);
						yourInviteClanID = m.GetString(2);
						yourInviteClanName = m.GetString(3);
						yourApplicationClanID = m.GetString(4);
						yourClanID = m.GetString(5);
						yourClanRank = m.GetInt(6);
						yourClanGameServersRank = m.GetInt(7);
						yourClanVoiceServersRank = m.GetInt(8);
						yourClanName = m.GetString(9);
						yourClanTag = m.GetString(10);
						yourClanCreator = m.GetString(11);
						yourClanVoiceServers = m.GetInt(12);
						yourClanGameServers = m.GetInt(13);
						yourProfileDescription = m.GetString(14);
						yourLevel = m.GetInt(15);
						yourXP = m.GetInt(16);
						yourCurrentGameServer = m.GetString(26);
						yourCurrentGameServerMode = m.GetString(27);
						yourCurrentGameServerMap = m.GetString(28);
						yourCurrentVoiceServer = m.GetString(29);
						yourProfileUpdatesAvailable = m.GetInt(30);
						yourClanUpdatesAvailable = m.GetInt(31);
					}
					
					// An entry is created on first sight and then overwritten field by field, so
					// repeated profiles refresh it in place.
					if (!extendedPlayerProfiles.ContainsKey(m.GetString(0)))
					{
						PlayerProfile newPlayer = new PlayerProfile();
						extendedPlayerProfiles[m.GetString(0)] = newPlayer;
					}
					extendedPlayerProfiles[m.GetString(0)].playerID = m.GetString(0);
					extendedPlayerProfiles[m.GetString(0)].playerName = m.GetString(0);
					extendedPlayerProfiles[m.GetString(0)].playerIsAGuest = m.GetBoolean(1);
					extendedPlayerProfiles[m.GetString(0)].playerInviteClanID = m.GetString(2);
					extendedPlayerProfiles[m.GetString(0)].playerInviteClanName = m.GetString(3);
					extendedPlayerProfiles[m.GetString(0)].playerApplicationClanID = m.GetString(4);
					extendedPlayerProfiles[m.GetString(0)].playerClanID = m.GetString(5);
					extendedPlayerProfiles[m.GetString(0)].playerClanRank = m.GetInt(6);
					extendedPlayerProfiles[m.GetString(0)].playerClanGameServersRank = m.GetInt(7);
					extendedPlayerProfiles[m.GetString(0)].playerClanVoiceServersRank = m.GetInt(8);
					extendedPlayerProfiles[m.GetString(0)].playerClanName = m.GetString(9);
					extendedPlayerProfiles[m.GetString(0)].playerClanTag = m.GetString(10);
					extendedPlayerProfiles[m.GetString(0)].playerClanCreator = m.GetString(11);
					extendedPlayerProfiles[m.GetString(0)].playerClanVoiceServers = m.GetInt(12);
					extendedPlayerProfiles[m.GetString(0)].playerClanGameServers = m.GetInt(13);
					extendedPlayerProfiles[m.GetString(0)].playerProfileDescription = m.GetString(14);
					extendedPlayerProfiles[m.GetString(0)].level = m.GetInt(15);
					extendedPlayerProfiles[m.GetString(0)].XP = m.GetInt(16);
					extendedPlayerProfiles[m.GetString(0)].totalNPCKills = m.GetInt(17);
					extendedPlayerProfiles[m.GetString(0)].totalKills = m.GetInt(18);
					extendedPlayerProfiles[m.GetString(0)].totalDeaths = m.GetInt(19);
					extendedPlayerProfiles[m.GetString(0)].serverKicks = m.GetInt(20);
					extendedPlayerProfiles[m.GetString(0)].serverKickVotes = m.GetInt(21);
					extendedPlayerProfiles[m.GetString(0)].serverIPBans = m.GetInt(22);
					extendedPlayerProfiles[m.GetString(0)].serverIPBanVotes = m.GetInt(23);
					extendedPlayerProfiles[m.GetString(0)].languageFlags = m.GetInt(24);
					extendedPlayerProfiles[m.GetString(0)].hackingFlags = m.GetInt(25);
					extendedPlayerProfiles[m.GetString(0)].playerCurrentGameServer = m.GetString(26);
					extendedPlayerProfiles[m.GetString(0)].playerCurrentGameServerMode = m.GetString(27);
					extendedPlayerProfiles[m.GetString(0)].playerCurrentGameServerMap = m.GetString(28);
					extendedPlayerProfiles[m.GetString(0)].playerCurrentVoiceServer = m.GetString(29);
					
					// The "Guest" prefix of the id decides the guest flag, overriding the value
					// just read from field 1.
					if (extendedPlayerProfiles[m.GetString(0)].playerID.StartsWith("Guest") == true)
					{
						extendedPlayerProfiles[m.GetString(0)].playerIsAGuest = true;
					}
					else
					{
						extendedPlayerProfiles[m.GetString(0)].playerIsAGuest = false;
					}
					break;
				
				case "PlayerJoined":
					// create game object of player
					// skip yourself, unless testing purposes
					if (yourPlayerID != m.GetString(0) && receivedMyPlayerID)
					{
						// A voice object is created for every join message about another player
						// once this client's id is known, and named with the id plus "Voice".
						GameObject playerInstance = (GameObject) Instantiate(PlayerVoicePrefab);
						
						// name of object
						playerInstance.name = m.GetString(0) + "Voice";
						
						string miniMessageWithClanTag = string.Empty;
						// Field 13 is the clan tag; when it is present the display name gets a
						// bracketed prefix.
						if (m.GetString(13) != string.Empty)
						{
							miniMessageWithClanTag = "[" + m.GetString(13) + "] ";
						}
						miniMessageWithClanTag += m.GetString(0);
						// Every "simple" and "kong" substring is removed from the whole display
						// string: "[ABC] simplebob" becomes "[ABC] bob", and a tag containing
						// either word is cut too.
						miniMessageWithClanTag = miniMessageWithClanTag.Replace("simple", string.Empty);
						miniMessageWithClanTag = miniMessageWithClanTag.Replace("kong", string.Empty);
						gameManagerMenu.MiniEventText(miniMessageWithClanTag + " has entered the Voice Server.", false);
						
						// A profile is stored only for a new id; an id already present keeps its
						// earlier profile and object references.
						if (!voicePlayers.ContainsKey(m.GetString(0)))
						{
							PlayerProfile newPlayer = new PlayerProfile();
							voicePlayers[m.GetString(0)] = newPlayer;
							voicePlayers[m.GetString(0)].isInThisGame = true;
							voicePlayers[m.GetString(0)].playerID = m.GetString(0);
							voicePlayers[m.GetString(0)].playerName = m.GetString(0);
							voicePlayers[m.GetString(0)].playerClanID = m.GetString(11);
							voicePlayers[m.GetString(0)].playerClanName = m.GetString(12);
							voicePlayers[m.GetString(0)].playerClanTag = m.GetString(13);
							voicePlayers[m.GetString(0)].groupID = m.GetInt(14);
							voicePlayers[m.GetString(0)].playerGameObject = playerInstance;
							voicePlayers[m.GetString(0)].playerVoiceNetworkProxy = playerInstance.GetComponent<VoiceChatNetworkProxy>();
							
							if (voicePlayers[m.GetString(0)].playerID.StartsWith("Guest") == true)
							{
								voicePlayers[m.GetString(0)].playerIsAGuest = true;
							}
							else
							{
								voicePlayers[m.GetString(0)].playerIsAGuest = false;
							}
						}
					}
					// The count is refreshed even when the message was about this player and
					// nothing was added.
					totalVoicePlayers = voicePlayers.Count;
					break;
				
				case "PlayerLeft":
					// When this client itself is reported as leaving, it returns to the voice
					// server list and requests it again.
					if (yourPlayerID == m.GetString(0) && receivedMyPlayerID == true)
					{
						gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceServerList;
						ListVoiceRooms();
						gameManagerMenu.loginTitleMessage = "Retrieving Voice Server List";
						gameManagerMenu.processingMessage = "Retrieving Voice Server List";
					}
					
					// remove skeleton object of player
					if (GameObject.Find(m.GetString(0) + "Voice"))
					{
						// The voice object is found by the "Voice" suffix; the game-room object of
						// the same player is left alone.
						GameObject localPlayer = GameObject.Find(m.GetString(0) + "Voice");
						Destroy(localPlayer);
					}
					gameManagerMenu.MiniEventText(m.GetString(0) + " has left the Voice Server.", false);
					
					// The entry is flagged as gone before removal, so any holder of the profile
					// reference sees the change.
					if (voicePlayers.ContainsKey(m.GetString(0)))
					{
						voicePlayers[m.GetString(0)].isInThisGame = false;
						voicePlayers.Remove(m.GetString(0));
					}
					totalVoicePlayers = voicePlayers.Count;
					break;
				
				case "YourPlayerID":
					// Field layout: 0 id, 2 team, 5 voice server creator, 6 clan voice server
					// flag, 7 and 8 ranks, 9 to 11 clan id, name and tag, 12 voice group.
					yourPlayerID = m.GetString(0);
					
					if (yourPlayerID.StartsWith("Guest") == true)
					{
						youAreAGuest = true;
					}
					else
					{
						youAreAGuest = false;
					}
					
					voiceServerCreator = m.GetString(5);
					isClanVoiceServer = m.GetBoolean(6);
					yourClanGameServersRank = m.GetInt(7);
					yourClanVoiceServersRank = m.GetInt(8);
					yourClanID = m.GetString(9);
					yourClanName = m.GetString(10);
					yourClanTag = m.GetString(11);
					yourVoiceGroupID = m.GetInt(12);
					
					gameManagerMenu.loginTitleMessage = "Your Player Profile Received";
					gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceMenu;
					// This flag is shared with the game room, so a voice profile alone also opens
					// the checks that FixedUpdate applies to game messages.
					receivedMyPlayerID = true;
					
					// short hand for now
					if (loginMiniEventMessage != string.Empty)
					{
						gameManagerMenu.MiniEventText(loginMiniEventMessage, false);
					}
					
					// build yourself
					if (!voicePlayers.ContainsKey(m.GetString(0)))
					{
						// This player's own entry is created or refreshed with the same fields, so
						// the voice tables always include this player after the first profile.
						PlayerProfile newPlayer = new PlayerProfile();
						voicePlayers[m.GetString(0)] = newPlayer;
						voicePlayers[m.GetString(0)].isInThisGame = true;
						voicePlayers[m.GetString(0)].playerID = m.GetString(0);
						voicePlayers[m.GetString(0)].playerName = m.GetString(0);
						voicePlayers[m.GetString(0)].teamID = m.GetInt(2);
						voicePlayers[m.GetString(0)].level = yourLevel;
						voicePlayers[m.GetString(0)].playerClanID = m.GetString(9);
						voicePlayers[m.GetString(0)].playerClanName = m.GetString(10);
						voicePlayers[m.GetString(0)].playerClanTag = m.GetString(11);
						voicePlayers[m.GetString(0)].groupID = m.GetInt(12);
					}
					else
					{
						voicePlayers[m.GetString(0)].isInThisGame = true;
						voicePlayers[m.GetString(0)].playerID = m.GetString(0);
						voicePlayers[m.GetString(0)].playerName = m.GetString(0);
						voicePlayers[m.GetString(0)].teamID = m.GetInt(2);
						voicePlayers[m.GetString(0)].level = yourLevel;
						voicePlayers[m.GetString(0)].playerClanID = m.GetString(9);
						voicePlayers[m.GetString(0)].playerClanName = m.GetString(10);
						voicePlayers[m.GetString(0)].playerClanTag = m.GetString(11);
						voicePlayers[m.GetString(0)].groupID = m.GetInt(12);
					}
					break;
				
				case "ForcedDisconnect":
					// The server's reason text is shown to everyone, but only the named player is
					// disconnected.
					gameManagerMenu.MiniEventTextCompleted(m.GetString(1), false, ChatEntry.EntryTypes.None);
					
					if (yourPlayerID == m.GetString(0) && receivedMyPlayerID == true)
					{
						joinedVoiceRoom = false;
						// The voice tables are reset before disconnecting, and the voice server
						// list is then requested again.
						PreResetVoiceServerVariables();
						// remove connection to voice server
						if (pioVoiceRoomConnection != null)
						{
							pioVoiceRoomConnection.Disconnect();
						}
						gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceServerList;
						ListVoiceRooms();
						gameManagerMenu.loginTitleMessage = "Retrieving Voice Server List";
						gameManagerMenu.processingMessage = "Retrieving Voice Server List";
					}
					break;
			}
		}
		
		// clear out the messages
		clanVoiceRoomMsgList.Clear();
		
		
		// if you are in game
		if (receivedMyPlayerID == true && joinedroom == true)
		{
			// get bullet frequency for networking sounds
			bulletFrequency = (cachedGameQuality * 2) + 1;
			// Remote fire effects replay at bulletFrequency per second: at quality 2 this is 5 per
			// second, one pass every 0.2 seconds, and at quality 0 one pass per second.
			if (Time.time > lastFireTime + (1.0f / bulletFrequency))
			{
				// handle fire projectiles
				foreach(KeyValuePair<string, PlayerProfile> player in players)
				{
					if ((yourPlayerID != player.Key &&
						receivedMyPlayerID == true) &&
						player.Value.playerStateShooting == 1)
					{
						// Every remote player whose last reported shooting state is 1 gets a
						// muzzle effect on each pass, so continuous fire shows even between shot
						// messages.
						NetworkingPlayerShoot(player.Key);
					}
				}
				
				lastFireTime = Time.time;
			}
		}
		
		// if you are in game but not allowed to spawn
		if (receivedMyPlayerID == true && joinedroom == true && allowedToSpawn == false)
		{
			// ping / 100 + 1
			spawnFrequency = (yourPing / 100) + 1;
			// spawnTimeLeft counts down for the menu. With ping 250, integer division gives 250 /
			// 100 + 1 = 3 seconds, so at 2 seconds after lastSpawnTime it reads 1.
			spawnTimeLeft = (lastSpawnTime + spawnFrequency) - Time.time;
			if (Time.time > lastSpawnTime + spawnFrequency)
			{
				allowedToSpawn = true;
				// lastSpawnTime is restarted when spawning reopens, so the next block is measured
				// from this moment.
				lastSpawnTime = Time.time;
			}
		}
		
		if (_currentBuildTarget == BuildTargetTypes.AndroidOther ||
			_currentBuildTarget == BuildTargetTypes.AndroidAmazon ||
			_currentBuildTarget == BuildTargetTypes.AndroidNook ||
			_currentBuildTarget == BuildTargetTypes.AppleIOS)
		{
			// On these mobile targets the back key, which Unity reports as Escape, runs the full
			// pause teardown first so both connections close before quitting.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				OnApplicationPause(true);
				Application.Quit();
			}
		}
		
		if(Input.touchCount == 0)
		{
			// Auto-leveling is allowed only while no finger is on the screen.
			allowAutoLeveling = true;
		}
		else
		{
			allowAutoLeveling = false;
		}

		// Waits one frame to save account information
		if (setSaveAccountInfo == true)
		{
			// The flag is cleared before saving, so each login saves only once.
			setSaveAccountInfo = false;
			SaveAccountInformation();
		}
		
		if (setMouseLock == true)
		{
			// The lock request is consumed here. true locks through deActivateMenu, and false
			// unlocks through activateMenu.
			setMouseLock = false;
			
			if (setMouseLockValue == true)
			{
				deActivateMenu();
			}
			else
			{
				activateMenu();
			}
		}
		
		if (setGlobalMenuPosition == true)
		{
			setGlobalMenuPosition = false;
			if (GlobalPlayerHealth._instance != null)
			{
				// The value 100 is passed to the health component's SetGlobalMenuPosition handler.
				GlobalPlayerHealth._instance.SendMessage("SetGlobalMenuPosition", 100);
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Return))
		{
			// Return opens the chat only while in a game room; it never closes it.
			if (gameManagerMenu.chatIsVisible == false && joinedroom == true)
			{
				gameManagerMenu.chatIsVisible = true;
			}
		}
	}
	
	
	/// <summary>
	/// Sends only while in a room. The resulting UpdateMapObjectPosition message is applied in
	/// FixedUpdate, so this client's own copy moves only when that message comes in.
	/// </summary>
	public void RequestUpdateMapObjectPosition(string passedObjectID, float passedX, float passedY, float passedZ)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestUpdateMapObjectPosition", passedObjectID, passedX, passedY, passedZ);
		}
	}
	
	
	/// <summary>
	/// Sends the full euler angles; the UpdateMapObjectRotation handler applies all three axes.
	/// </summary>
	public void RequestUpdateMapObjectRotation(string passedObjectID, float passedX, float passedY, float passedZ)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestUpdateMapObjectRotation", passedObjectID, passedX, passedY, passedZ);
		}
	}
	
	
	public void RequestUpdateMapObjectIsLocked(string passedObjectID, bool passedIsLocked)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestUpdateMapObjectIsLocked", passedObjectID, passedIsLocked);
		}
	}
	
	
	/// <summary>
	/// Sends only the object type name; position and lock state are left to the server.
	/// </summary>
	public void RequestAddMapObject(string passedGameObjectString)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestAddMapObject", passedGameObjectString);
		}
	}
	
	
	public void RequestAddMapObjectDetailed(string passedGameObjectString, float passedX, float passedY, float passedZ, float passedRotY, bool passedIsLocked)
	{
		if (joinedroom == true)
		{
			// Field order matches what AddMapObject reads back from the broadcast: type name, x,
			// y, z, y rotation, then the lock flag.
			pioCurrentRoomConnection.Send("RequestAddMapObjectDetailed", passedGameObjectString, passedX, passedY, passedZ, passedRotY, passedIsLocked);
		}
	}
	
	
	/// <summary>
	/// The template object's name doubles as its type, and only its yaw is sent, so pitch and roll
	/// are not reproduced on other clients.
	/// </summary>
	public void SendTemplateObject(GameObject passedGameObject, bool passedIsLocked)
	{
		Transform selectedTransform = passedGameObject.transform;
		
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestAddMapObjectDetailed", passedGameObject.name, selectedTransform.position.x, selectedTransform.position.y, selectedTransform.position.z, selectedTransform.eulerAngles.y, passedIsLocked);
		}
	}
	
	
	public void RequestRemoveMapObject(string passedGameObjectString)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestRemoveMapObject", passedGameObjectString);
		}
	}
	
	
	public void RequestUpdateAllowEveryoneToEdit(bool passedAllowEveryoneToEdit)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestUpdateAllowEveryoneToEdit", passedAllowEveryoneToEdit);
		}
	}
	
	
	
	
	
	/// <summary>
	/// Message layout: 0 object id, 1 type name, 2 locked flag, 3 to 5 position, 6 y rotation. The
	/// scene object is named with the id, so lookups by id and by name agree.
	/// </summary>
	public void AddMapObject(Message m)
	{
		mapObjectsUniqueIDCounter += 1;
		
		GameObject selectedPrefab;
		string selectedCategory;
		
		// The template is looked up by type name. An unknown type falls back to prefabNotFound and
		// the "Default" category instead of failing.
		if (MapObjectsManager.thisInstance.GetMapObjectTemplateByName(m.GetString(1)) != null)
		{
			MapObject mapObjectTemplate;
			mapObjectTemplate = MapObjectsManager.thisInstance.GetMapObjectTemplateByName(m.GetString(1));
			
			selectedPrefab = mapObjectTemplate.moGameObject;
			selectedCategory = mapObjectTemplate.categoryType;
		}
		else
		{
			selectedPrefab = MapObjectsManager.prefabNotFound;
			selectedCategory = "Default";
		}
		
		GameObject localinstantiatedGameObject = Instantiate(selectedPrefab) as GameObject;
		
		localinstantiatedGameObject.transform.position = new Vector3(m.GetFloat(3), m.GetFloat(4), m.GetFloat(5));
		// Only the yaw comes from the message; x and z rotation keep the prefab's own values.
		localinstantiatedGameObject.transform.eulerAngles = new Vector3(localinstantiatedGameObject.transform.eulerAngles.x, m.GetFloat(6), localinstantiatedGameObject.transform.eulerAngles.z);
		localinstantiatedGameObject.name = m.GetString(0);
		
		string myID = m.GetString(0);
		// A repeated id gets a fresh entry that points at the new instance.
		mapObjects[myID] = new MapObject();
		mapObjects[myID].moGameObject = localinstantiatedGameObject;
		mapObjects[myID].moTransform = localinstantiatedGameObject.transform;
		mapObjects[myID].objectID = myID;
		mapObjects[myID].objectType = m.GetString(1);
		// The display name adds the running counter, so the seventh object added, of type Crate,
		// is named "Crate_7".
		mapObjects[myID].objectName = m.GetString(1) + "_" + mapObjectsUniqueIDCounter;
		mapObjects[myID].categoryType = selectedCategory;
		mapObjects[myID].isLocked = m.GetBoolean(2);
	}
	
	
	/// <summary>
	/// Removal is keyed by id, and an id that is not in the table is ignored.
	/// </summary>
	public void RemoveMapObject(Message m)
	{
		if (mapObjects.ContainsKey(m.GetString(0)))
		{
			string moid = m.GetString(0);
			Destroy(mapObjects[moid].moGameObject);
			mapObjects.Remove(moid);
		}
	}
	
	
	/// <summary>
	/// Only the lock flag changes; the object stays where it is.
	/// </summary>
	public void UpdateMapObjectIsLocked(Message m)
	{
		if (mapObjects.ContainsKey(m.GetString(0)))
		{
			mapObjects[m.GetString(0)].isLocked = m.GetBoolean(1);
		}
	}
	
	
	/// <summary>
	/// Applies every queued game or editor room message in arrival order and clears the queue.
	/// While in a room it then counts tickTock down and, on reaching zero, flushes map object
	/// edits, refreshes the shooting state and sends this player's movement.
	/// </summary>
	void FixedUpdate()
	{
		// handle messages
		foreach(Message m in currentRoomMsgList)
		{
			switch (m.Type)
			{
			case "UpdateAllowEveryoneToEdit":
				allowEveryoneToEdit = m.GetBoolean(0);
				
				// When editing is locked and this player is not the room creator, the editor UI
				// falls back to the selection screen.
				if (allowEveryoneToEdit == false)
				{
					if (gameServerCreator != yourPlayerID)
					{
						GameManagerMenu.displayEditorType = GameManagerMenu.DisplayEditorTypes.EditorSelect;
					}
				}
				break;
			
			case "UpdateMapObjectPosition":
				// Position messages for unknown ids are dropped, so a move that arrives before its
				// AddMapObject is lost.
				if (mapObjects.ContainsKey(m.GetString(0)))
				{
					string passedObjectID = m.GetString(0);
					Vector3 passedPosition = new Vector3(m.GetFloat(1), m.GetFloat(2), m.GetFloat(3));
					mapObjects[passedObjectID].moTransform.position = passedPosition;
				}
				break;
			
			case "UpdateMapObjectRotation":
				if (mapObjects.ContainsKey(m.GetString(0)))
				{
					string passedObjectID = m.GetString(0);
					Vector3 passedEulerAngles = new Vector3(m.GetFloat(1), m.GetFloat(2), m.GetFloat(3));
					mapObjects[passedObjectID].moTransform.eulerAngles = passedEulerAngles;
				}
				break;
			
			case "UpdateMapObjectIsLocked":
				UpdateMapObjectIsLocked(m);
				break;
			
			case "AddMapObject":
				AddMapObject(m);
				break;
			
			case "RemoveMapObject":
				RemoveMapObject(m);
				break;
			
			// On an editor server the BoundaryManager object is switched off, so that object must
			// exist in the scene.
			case "SetIsEditorServer":
				isEditorServer = m.GetBoolean(0);
				if (isEditorServer == true)
				{
					GameObject boundaryManager = GameObject.Find("BoundaryManager");
					boundaryManager.SetActive(false);
				}
				break;
				
			// Same as the voice-room handler, so clan screens update from whichever room answered.
			case "ClanApplications":
				clanApplicationsList.Clear();
				for (int iNumber = 0; iNumber < m.Count; iNumber++)
				{
					clanApplicationsList[iNumber] = m.GetString((uint)iNumber);
				}
				break;
			
			case "AcceptClanApplication":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				if (m.GetBoolean(1))
				{
					// accepted clan application successfully so reload application list
					RequestClanApplications();
				}
				break;
			
			case "DenyClanApplication":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				if (m.GetBoolean(1))
				{
					// denied clan application successfully so reload application list
					RequestClanApplications();
				}
				break;
			
			case "ClanProfile":
				showProfiles = true;
				profileClanID = m.GetString(0);
				profileClanCreator = m.GetString(1);
				profileClanName = m.GetString(2);
				profileClanTag = m.GetString(3);
				profileClanDescription = m.GetString(4);
				profileClanWebSite = m.GetString(5);
				profileClanVoiceServers = m.GetInt(6);
				profileClanGameServers = m.GetInt(7);
				profileClanTotalMembers = m.GetInt(8);
				profileClanMaximumMembers = m.GetInt(9);
				profileClanDate = m.GetString(10);
				profileClanTotalKills = m.GetInt(11);
				profileClanTotalDeaths = m.GetInt(12);
				break;
			
			case "ApplyToClan":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				break;
			
			case "ClanList":
				clanList.Clear();
				for (int iNumber = 0; iNumber < m.Count; iNumber++)
				{
					clanList[iNumber] = m.GetString((uint)iNumber);
				}
				break;
			
			case "ClanListTotalMembers":
				clanListTotalMembers.Clear();
				for (int iNumber = 0; iNumber < m.Count; iNumber++)
				{
					clanListTotalMembers[iNumber] = m.GetInt((uint)iNumber);
				}
				break;
				
			case "SetPlayerSeeDistance":
				// These two distances come from the server, so the server can change them after
				// joining.
				playerSeeDistance = m.GetInt(0);
				break;
				
			case "SetPlayerShootDistance":
				playerShootDistance = m.GetInt(0);
				break;
				
			case "ServersSettings":
				// The game room writes its own gameServer clan fields but shares isClanServer with
				// the voice handler.
				isClanServer = m.GetBoolean(0);
				gameServerClanID = m.GetString(1);
				gameServerClanTag = m.GetString(2);
				gameServerClanName = m.GetString(3);
				gameServerMaxPerGroup = m.GetInt(4);
				break;
			
			case "Ping":
				// The game room's Ping is answered on the game connection; the result arrives as
				// YourPing and also sets the spawn delay.
				pioCurrentRoomConnection.Send("Ping");
				break;
			
			case "YourPing":
				yourPing = m.GetInt(0);
				break;
			
			case "ClanPromote":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				break;
			
			case "ClanDemote":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				break;
			
			case "ClanGameServersPromote":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				break;
			
			case "ClanGameServersDemote":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				break;
			
			case "ClanVoiceServersPromote":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				break;
			
			case "ClanVoiceServersDemote":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				break;
			
			
			case "ClanMembersListOnline":
				// Each name is stored as both key and value, so a repeated name collapses into one
				// entry.
				showProfiles = true;
				clanMembersListOnline.Clear();
				for (uint iUint = 0; iUint < m.Count; iUint++)
				{
					clanMembersListOnline[m.GetString(iUint)] = m.GetString(iUint);
				}
				break;
			
			case "ClanMembersListOffline":
				showProfiles = true;
				clanMembersListOffline.Clear();
				for (uint iUint = 0; iUint < m.Count; iUint++)
				{
					clanMembersListOffline[m.GetString(iUint)] = m.GetString(iUint);
				}
				break;
			
			case "CreateClan":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				// On success the create button is hidden and the clan menu opens; on failure the
				// button is offered again.
				if (m.GetBoolean(1))
				{
					isInAClan = true;
					allowClanCreationButton = false;
					gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanMenu;
				}
				else
				{
					allowClanCreationButton = true;
				}
				break;
			
			case "AcceptInviteToClan":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				if (m.GetBoolean(1))
				{
					gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanMenu;
					allowClanCreationButton = false;
				}
				break;
			
			case "KickFromClan":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				if (m.GetBoolean(1))
				{
				}
				break;
			
			case "LeaveClan":
				gameManagerMenu.loginTitleMessage = m.GetString(0);
				// On a successful leave the member lists and clan id are emptied locally and the
				// create button returns.
				if (m.GetBoolean(1))
				{
					clanMembersListOnline.Clear();
					clanMembersListOffline.Clear();
					yourClanID = string.Empty;
					allowClanCreationButton = true;
				}
				break;
			
			// Same field layout and handling as the voice-room ExtendedPlayerProfile case.
			case "ExtendedPlayerProfile":
				showProfiles = true;
				
				if (yourPlayerID == m.GetString(0))
				{
					youAreAGuest = m.GetBoolean(1);
					yourInviteClanID = m.GetString(2);
					yourInviteClanName = m.GetString(3);
					yourApplicationClanID = m.GetString(4);
					yourClanID = m.GetString(5);
					yourClanRank = m.GetInt(6);
					yourClanGameServersRank = m.GetInt(7);
					yourClanVoiceServersRank = m.GetInt(8);
					yourClanName = m.GetString(9);
					yourClanTag = m.GetString(10);
					yourClanCreator = m.GetString(11);
					yourClanVoiceServers = m.GetInt(12);
					yourClanGameServers = m.GetInt(13);
					yourProfileDescription = m.GetString(14);
					yourLevel = m.GetInt(15);
					yourXP = m.GetInt(16);
					yourCurrentGameServer = m.GetString(26);
					yourCurrentGameServerMode = m.GetString(27);
					yourCurrentGameServerMap = m.GetString(28);
					yourCurrentVoiceServer = m.GetString(29);
					yourProfileUpdatesAvailable = m.GetInt(30);
					yourClanUpdatesAvailable = m.GetInt(31);
				}
				if (!extendedPlayerProfiles.ContainsKey(m.GetString(0)))
				{
					PlayerProfile newPlayer = new PlayerProfile();
					extendedPlayerProfiles[m.GetString(0)] = newPlayer;
				}
				extendedPlayerProfiles[m.GetString(0)].playerID = m.GetString(0);
				extendedPlayerProfiles[m.GetString(0)].playerName = m.GetString(0);
				extendedPlayerProfiles[m.GetString(0)].playerIsAGuest = m.GetBoolean(1);
				extendedPlayerProfiles[m.GetString(0)].playerInviteClanID = m.GetString(2);
				extendedPlayerProfiles[m.GetString(0)].playerInviteClanName = m.GetString(3);
				extendedPlayerProfiles[m.GetString(0)].playerApplicationClanID = m.GetString(4);
				extendedPlayerProfiles[m.GetString(0)].playerClanID = m.GetString(5);
				extendedPlayerProfiles[m.GetString(0)].playerClanRank = m.GetInt(6);
				extendedPlayerProfiles[m.GetString(0)].playerClanGameServersRank = m.GetInt(7);
				extendedPlayerProfiles[m.GetString(0)].playerClanVoiceServersRank = m.GetInt(8);
				extendedPlayerProfiles[m.GetString(0)].playerClanName = m.GetString(9);
				extendedPlayerProfiles[m.GetString(0)].playerClanTag = m.GetString(10);
				extendedPlayerProfiles[m.GetString(0)].playerClanCreator = m.GetString(11);
				extendedPlayerProfiles[m.GetString(0)].playerClanVoiceServers = m.GetInt(12);
				extendedPlayerProfiles[m.GetString(0)].playerClanGameServers = m.GetInt(13);
				extendedPlayerProfiles[m.GetString(0)].playerProfileDescription = m.GetString(14);
				extendedPlayerProfiles[m.GetString(0)].level = m.GetInt(15);
				extendedPlayerProfiles[m.GetString(0)].XP = m.GetInt(16);
				extendedPlayerProfiles[m.GetString(0)].totalNPCKills = m.GetInt(17);
				extendedPlayerProfiles[m.GetString(0)].totalKills = m.GetInt(18);
				extendedPlayerProfiles[m.GetString(0)].totalDeaths = m.GetInt(19);
				extendedPlayerProfiles[m.GetString(0)].serverKicks = m.GetInt(20);
				extendedPlayerProfiles[m.GetString(0)].serverKickVotes = m.GetInt(21);
				extendedPlayerProfiles[m.GetString(0)].serverIPBans = m.GetInt(22);
				extendedPlayerProfiles[m.GetString(0)].serverIPBanVotes = m.GetInt(23);
				extendedPlayerProfiles[m.GetString(0)].languageFlags = m.GetInt(24);
				extendedPlayerProfiles[m.GetString(0)].hackingFlags = m.GetInt(25);
				extendedPlayerProfiles[m.GetString(0)].playerCurrentGameServer = m.GetString(26);
				extendedPlayerProfiles[m.GetString(0)].playerCurrentGameServerMode = m.GetString(27);
				extendedPlayerProfiles[m.GetString(0)].playerCurrentGameServerMap = m.GetString(28);
				extendedPlayerProfiles[m.GetString(0)].playerCurrentVoiceServer = m.GetString(29);
				
				if (extendedPlayerProfiles[m.GetString(0)].playerID.StartsWith("Guest") == true)
				{
					extendedPlayerProfiles[m.GetString(0)].playerIsAGuest = true;
				}
				else
				{
					extendedPlayerProfiles[m.GetString(0)].playerIsAGuest = false;
				}
				break;
				
			// This completes the handshake started by a room join. Field layout: 0 id, 1 game
			// mode, 2 team, 3 and 4 team titles, 5 room creator, 6 clan server flag, 7 and 8
			// ranks, 9 to 11 clan id, name and tag.
			case "YourPlayerID":
				// Marking the join here lets a resume from pause return to the server list.
				hasJoinedAtleastOnce = true;
				
				yourPlayerID = m.GetString(0);
				
				if (yourPlayerID.StartsWith("Guest") == true)
				{
					youAreAGuest = true;
				}
				else
				{
					youAreAGuest = false;
				}
				
				// The server's int is cast straight to GameModeTypes, so it must be a defined mode
				// value for the name and array lookups to work.
				currentGameMode = (GameModeTypes)m.GetInt(1);
				myTeamID = m.GetInt(2);
				gameServerCreator = m.GetString(5);
				isClanServer = m.GetBoolean(6);
				yourClanGameServersRank = m.GetInt(7);
				yourClanVoiceServersRank = m.GetInt(8);
				yourClanID = m.GetString(9);
				yourClanName = m.GetString(10);
				yourClanTag = m.GetString(11);
				
				gameManagerMenu.loginTitleMessage = "Your Player Profile Received";
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
				
				// The global menu position is applied on the next Update rather than here.
				setGlobalMenuPosition = true;
				
				TeamTitleMessageUpdates(m.GetString(3), m.GetString(4));
				
				if (GlobalPlayerHealth._instance != null)
				{
					GlobalPlayerHealth._instance.SendMessage("SetGameMode", (int)currentGameMode);
				}
				
				// ScenePackageManager must exist in the loaded scene. Without it the client
				// disconnects and returns to the server list instead of finishing the join.
				if (ScenePackageManager.thisInstance != null)
				{
					ScenePackageManager.thisInstance.PackageInitializer();
					// The flag is set only after package initialisation, so messages about other
					// players in the same batch are still skipped until then.
					receivedMyPlayerID = true;
					
					// short hand for now
					if (loginMiniEventMessage != string.Empty)
					{
						gameManagerMenu.MiniEventText(loginMiniEventMessage, false);
					}
					
					// build yourself
					if (!players.ContainsKey(m.GetString(0)))
					{
						// This player's own entry is created or refreshed so that team and level
						// lookups by yourPlayerID work. No GameObject is attached, because the
						// local player is not a remote prefab.
						PlayerProfile newPlayer = new PlayerProfile();
						players[m.GetString(0)] = newPlayer;
						players[m.GetString(0)].isInThisGame = true;
						players[m.GetString(0)].playerID = m.GetString(0);
						players[m.GetString(0)].playerName = m.GetString(0);
						// assigning my team id
						players[m.GetString(0)].teamID = m.GetInt(2);
						players[m.GetString(0)].level = yourLevel;
						players[m.GetString(0)].playerClanID = m.GetString(9);
						players[m.GetString(0)].playerClanName = m.GetString(10);
						players[m.GetString(0)].playerClanTag = m.GetString(11);
					}
					else
					{
						players[m.GetString(0)].isInThisGame = true;
						players[m.GetString(0)].playerID = m.GetString(0);
						players[m.GetString(0)].playerName = m.GetString(0);
						// assigning my team id
						players[m.GetString(0)].teamID = m.GetInt(2);
						players[m.GetString(0)].level = yourLevel;
						players[m.GetString(0)].playerClanID = m.GetString(9);
						players[m.GetString(0)].playerClanName = m.GetString(10);
						players[m.GetString(0)].playerClanTag = m.GetString(11);
					}
				}
				else
				{
					ForceDisconnect();
				}
				break;
				
			case "YourPlayerXP":
				// Field order: 0 XP, 1 level, 2 XP needed to level. The level is also copied to
				// this player's own profile when one exists.
				yourXP = m.GetInt(0);
				yourLevel = m.GetInt(1);
				yourXPNeededToLevel = m.GetInt(2);
				if (players.ContainsKey(yourPlayerID))
				{
					players[yourPlayerID].level = m.GetInt(1);
				}
				break;
			
			case "SetAlliedOutpostSafeDistance":
				alliedOutpostSafeDistance = m.GetInt(0);
				break;
			
			// Fields 0 to 4 are one value per capture point slot and fields 5 and 6 are the team
			// titles. Empty slots are skipped but still use up their index.
			case "CapturePointsUpdate":
				TeamTitleMessageUpdates(m.GetString(5), m.GetString(6));
				for (uint i = 0; i < capturePoints.Length; i++)
				{
					if (capturePoints[i] != null)
					{
						cpAmountToUpdate = m.GetInt(i);
				
						// equal 0 and 200 max value
						if (cpAmountToUpdate == 100)
						{
							capturePoints[i].SendMessage("UpdateTextColor", Color.white);
						}
						else if ((myTeamID == 1 && cpAmountToUpdate == 0) || (myTeamID == 2 && cpAmountToUpdate == 200))
						{
							capturePoints[i].SendMessage("UpdateTextColor", Color.cyan);
						}
						else if ((myTeamID == 2 && cpAmountToUpdate == 0) || (myTeamID == 1 && cpAmountToUpdate == 200))
						{
							capturePoints[i].SendMessage("UpdateTextColor", Color.red);
						}
						else if ((myTeamID == 1 && cpAmountToUpdate < 100) || (myTeamID == 2 && cpAmountToUpdate > 100))
						{
							capturePoints[i].SendMessage("UpdateTextColor", new Color(0.5f, 1.0f, 1.0f));
						}
						else if ((myTeamID == 2 && cpAmountToUpdate < 100) || (myTeamID == 1 && cpAmountToUpdate > 100))
						{
							capturePoints[i].SendMessage("UpdateTextColor", new Color(1.0f, 0.5f, 0.5f));
						}
				
						// The displayed percentage is the distance from neutral: 30 shows 70, 170
						// shows 70, and 100 shows 0.
						if (cpAmountToUpdate <= 100)
						{
							cpAmountToUpdate = 100 - cpAmountToUpdate;
							capturePoints[i].SendMessage("UpdateCPPercent", cpAmountToUpdate);
						}
						else
						{
							cpAmountToUpdate = cpAmountToUpdate - 100;
							capturePoints[i].SendMessage("UpdateCPPercent", cpAmountToUpdate);
						}
					}
				}
				break;
			
			// Field layout: 0 winning team, 1 and 2 team titles. The titles are applied before
			// showingFinalScoreboard is set, so they still update this once.
			case "GameEnded":
				TeamTitleMessageUpdates(m.GetString(1), m.GetString(2));
				
				if (GlobalPlayerHealth._instance != null)
				{
					GlobalPlayerHealth._instance.SendMessage("Die");
				}
				gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.FinalScoreboard;
				// Once this is set, PlayerProfileUpdateScore and TeamTitleMessageUpdates ignore
				// updates, which freezes the final scoreboard until ReadyForNextRound.
				showingFinalScoreboard = true;
				finalWinningTeam = m.GetInt(0);
				
				foreach(KeyValuePair<string, PlayerProfile> player in players)
				{
					if (player.Value.playerGameObject != null && yourPlayerID != player.Key && receivedMyPlayerID == true)
					{
						player.Value.playerStateShooting = 0;
						// Remote players are dropped 100 units down instantly (tween time 0), stop
						// shooting and lose their vehicle display, which clears the field while
						// the scoreboard shows.
						iTween.MoveTo(player.Value.playerGameObject, iTween.Hash("y", player.Value.playerGameObject.transform.position.y - 100, "onstart", "StopWalk", "oncomplete", "StopWalk", "time", 0, "delay", 0.0f, "easetype", iTween.EaseType.linear));
						player.Value.playerGameObject.transform.Find("NetworkVehicleManager").SendMessage("SetNetworkVehicleTypeToNone");
					}
				}
				break;
			
			case "SwitchPlayerTeam":
				// The team in the players table is updated first, for every player including this
				// one.
				PlayerProfileUpdateTeam(m.GetString(0), m.GetInt(1));
				if (yourPlayerID == m.GetString(0) && receivedMyPlayerID == true)
				{
					Debug.Log("SwitchPlayerTeam my team to " + m.GetInt(1));
					myTeamID = m.GetInt(1);
					gameManagerMenu.MiniEventText("You have switched teams.", false);
					
					foreach(KeyValuePair<string, PlayerProfile> player in players)
					{
						if (yourPlayerID != player.Key)
						{
							// When this player changes team, every other player's tag and icon is
							// recomputed against the new myTeamID.
							SetPlayersTeamTags(player.Key);
						}
					}
				}
				else
				{
					if (GameObject.Find(m.GetString(0)))
					{
						GameObject go = GameObject.Find(m.GetString(0));
						// Team 1 gets the "Team1" tag and any other value gets "Team2".
						if (m.GetInt(1) == 1)
						{
							Debug.Log("SwitchPlayerTeam their team to " + m.GetInt(1));
							go.tag = "Team1";
						}
						else
						{
							Debug.Log("SwitchPlayerTeam their team to " + m.GetInt(1));
							go.tag = "Team2";
						}
					}
					if (players.ContainsKey(m.GetString(0)))
					{
						// The team is set again before SetPlayersTeamTags, which needs the entry
						// to exist and reads teamID from it.
						players[m.GetString(0)].teamID = m.GetInt(1);
						SetPlayersTeamTags(m.GetString(0));
						gameManagerMenu.MiniEventText(m.GetString(0) + " has switched teams.", false);
					}
				}

				break;
			
			// Field layout: 0 shooter, 1 mob object name, 2 damage. This client's own hits are
			// skipped because it already applied them locally.
			case "ApplyDamageToMob":
				// only apply damage to other players mobs
				if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true)
				{
					if (GameObject.Find(m.GetString(1)))
					{
						GameObject zombie = GameObject.Find(m.GetString(1));
						// DontRequireReceiver lets the message reach mobs that have no damage
						// handler without raising an error.
						zombie.SendMessage("NetworkApplyDamage", m.GetInt(2), SendMessageOptions.DontRequireReceiver);
					}
					if (players.ContainsKey(m.GetString(0)))
					{
						// handle fire projectiles
						NetworkingPlayerShoot(m.GetString(0));
					}
				}
				break;

			case "ApplyDamageFromNPC":
				// The int is passed to SetHealth, so the server sends the resulting health rather
				// than a damage amount.
				if (GlobalPlayerHealth._instance != null)
				{
					GlobalPlayerHealth._instance.SendMessage("SetHealth", m.GetInt(0));
				}
				break;

			case "ApplyDamageToNetworkPlayer":
				// Field layout: 0 shooter, 1 target, 2 target's new health. Only the target
				// applies the health change, while every other client just replays the shooter's
				// fire effect.
				if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true && yourPlayerID == m.GetString(1))
				{
					// apply damage to yourself accordingly
					if (GlobalPlayerHealth._instance != null)
					{
						GlobalPlayerHealth._instance.SendMessage("SetHealth", m.GetInt(2));
					}
					
					if (players.ContainsKey(m.GetString(0)))
					{
						// handle fire projectiles
						NetworkingPlayerShoot(m.GetString(0));
					}
				}
				else if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true)
				{
					if (players.ContainsKey(m.GetString(0)))
					{
						// handle fire projectiles
						NetworkingPlayerShoot(m.GetString(0));
					}
				}
				break;
			
			case "ApplyDamageToNetworkPlayerHS":
				// Same layout as the previous case; here the fire effect plays before the health
				// change.
				if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true && yourPlayerID == m.GetString(1))
				{
					// fire weapon for bullet sounds
					if (players.ContainsKey(m.GetString(0)))
					{
						// handle fire projectiles
						NetworkingPlayerShoot(m.GetString(0));
					}
					
					// apply damage to yourself accordingly
					if (GlobalPlayerHealth._instance != null)
					{
						GlobalPlayerHealth._instance.SendMessage("SetHealth", m.GetInt(2));
					}
				}
				else if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true)
				{
					if (players.ContainsKey(m.GetString(0)))
					{
						// handle fire projectiles
						NetworkingPlayerShoot(m.GetString(0));
					}
				}
				break;
			
			case "PlayerWasKilled":
				// Field layout: 0 to 4 killer id, level, kills, deaths and score; 5 to 9 the same
				// for the victim; 10 and 11 team titles.
				string killingPlayer = m.GetString(0);
				int killingPlayerLevel = m.GetInt(1);
				int killingPlayerKills = m.GetInt(2);
				int killingPlayerDeaths = m.GetInt(3);
				int killingPlayerScore = m.GetInt(4);
				string deadPlayer = m.GetString(5);
				int deadPlayerLevel = m.GetInt(6);
				int deadPlayerKills = m.GetInt(7);
				int deadPlayerDeaths = m.GetInt(8);
				int deadPlayerScore = m.GetInt(9);
				Debug.Log(killingPlayer + " has killed " + deadPlayer);
				TeamTitleMessageUpdates(m.GetString(10), m.GetString(11));
				
				// Both scores are updated before the visual branches, and only for players present
				// in the table.
				PlayerProfileUpdateScore(killingPlayer, killingPlayerLevel, killingPlayerKills, killingPlayerDeaths, killingPlayerScore);
				PlayerProfileUpdateScore(deadPlayer, deadPlayerLevel, deadPlayerKills, deadPlayerDeaths, deadPlayerScore);
				
				// if YOU were the victim
				if (yourPlayerID == deadPlayer && receivedMyPlayerID == true)
				{
					// When this player is the victim, the local player dies and the killer's name
					// becomes the menu title.
					if (GlobalPlayerHealth._instance != null)
					{
						GlobalPlayerHealth._instance.SendMessage("Die");
					}
					
					// show yourself dieing on screen
					gameManagerMenu.loginTitleMessage = killingPlayer + " has killed me.";
					gameManagerMenu.MiniEventTextCompleted(killingPlayer + " has killed " + deadPlayer, false, ChatEntry.EntryTypes.MyDeath);
				}
				// if YOU were the killer
				else if (yourPlayerID == killingPlayer && receivedMyPlayerID == true)
				{
					if (players.ContainsKey(deadPlayer))
					{
						if (players[deadPlayer].playerGameObject != null)
						{
							// When this player is the killer, the splash spawns one unit above the
							// victim and the object is named after the victim.
							GameObject _DeadSplash = Spawner.Spawn(DeadSplashPrefab, players[deadPlayer].playerGameObject.transform.position + new Vector3(0, 1, 0), players[deadPlayer].playerGameObject.transform.rotation);
							_DeadSplash.name = "killing object " + deadPlayer;
							// do the exact same as someone killed another player
							players[deadPlayer].playerStateShooting = 0;
							// make it look like they are falling
							iTween.MoveTo(players[deadPlayer].playerGameObject, iTween.Hash("y", players[deadPlayer].playerGameObject.transform.position.y - 100, "onstart", "StopWalk", "oncomplete", "StopWalk", "time", 0, "delay", 0.0f, "easetype", iTween.EaseType.linear));
							players[deadPlayer].playerGameObject.transform.Find("NetworkVehicleManager").SendMessage("SetNetworkVehicleTypeToNone");
							// show on mini event log
							gameManagerMenu.MiniEventTextCompleted(killingPlayer + " has killed " + deadPlayer, false, ChatEntry.EntryTypes.MyKill);
						}
					}
				}
				// if YOU saw it happen from nearby... nearby always true after join server
				else if (receivedMyPlayerID == true)
				{
					// For a kill between two other players, the same fall and splash effects play
					// for the victim when their object exists.
					if (players.ContainsKey(deadPlayer) && players[deadPlayer].playerGameObject != null)
					{
						GameObject _DeadSplash = Spawner.Spawn(DeadSplashPrefab, players[deadPlayer].playerGameObject.transform.position + new Vector3(0, 1, 0), players[deadPlayer].playerGameObject.transform.rotation);
						// do the exact same as someone killed another player
						players[deadPlayer].playerStateShooting = 0;
						// make it look like they are falling
						iTween.MoveTo(players[deadPlayer].playerGameObject, iTween.Hash("y", players[deadPlayer].playerGameObject.transform.position.y - 100, "onstart", "StopWalk", "oncomplete", "StopWalk", "time", 0, "delay", 0.0f, "easetype", iTween.EaseType.linear));
						players[deadPlayer].playerGameObject.transform.Find("NetworkVehicleManager").SendMessage("SetNetworkVehicleTypeToNone");
						
						// show on mini event log
						if (players.ContainsKey(killingPlayer) && players[killingPlayer].teamID == myTeamID)
						{
							gameManagerMenu.MiniEventTextCompleted(killingPlayer + " has killed " + deadPlayer, false, ChatEntry.EntryTypes.EnemyKill);
						}
						else
						{
							gameManagerMenu.MiniEventTextCompleted(killingPlayer + " has killed " + deadPlayer, false, ChatEntry.EntryTypes.AllyKill);
						}
					}
				}
				break;
				
			// Field layout: 0 to 4 victim id, level, kills, deaths and score. There are no team
			// titles in this message.
			case "IWasKilledByZombie":
				Debug.Log("i was killed by zombie");
				string victimPlayer = m.GetString(0);
				int victimPlayerLevel = m.GetInt(1);
				int victimPlayerKills = m.GetInt(2);
				int victimPlayerDeaths = m.GetInt(3);
				int victimPlayerScore = m.GetInt(4);
				PlayerProfileUpdateScore(victimPlayer, victimPlayerLevel, victimPlayerKills, victimPlayerDeaths, victimPlayerScore);
				
				// if YOU were the victim
				if (yourPlayerID == victimPlayer && receivedMyPlayerID == true)
				{
					// show yourself dieing on screen
					gameManagerMenu.loginTitleMessage = victimPlayer + " has been killed.";
					gameManagerMenu.MiniEventTextCompleted(victimPlayer + " has been killed.", false, ChatEntry.EntryTypes.MyDeath);
					
					// Die is called directly on the health instance, so that instance must exist
					// when this player is the victim.
					GlobalPlayerHealth._instance.Die();
				}
				// if it happened while you were alive and in the game
				else if (receivedMyPlayerID == true && players.ContainsKey(victimPlayer) && players[victimPlayer].playerGameObject != null)
				{
					// For any other victim the same splash and fall effects play as for a player
					// kill.
					GameObject _DeadSplash = Spawner.Spawn(DeadSplashPrefab, players[victimPlayer].playerGameObject.transform.position + new Vector3(0, 1, 0), players[victimPlayer].playerGameObject.transform.rotation);
					
					
					// do the exact same as someone killed another player
					players[victimPlayer].playerStateShooting = 0;
					// make it look like they are falling
					iTween.MoveTo(players[victimPlayer].playerGameObject, iTween.Hash("y", players[victimPlayer].playerGameObject.transform.position.y - 100, "onstart", "StopWalk", "oncomplete", "StopWalk", "time", 0, "delay", 0.0f, "easetype", iTween.EaseType.linear));
					players[victimPlayer].playerGameObject.transform.Find("NetworkVehicleManager").SendMessage("SetNetworkVehicleTypeToNone");

					// show on mini event log
					
					gameManagerMenu.MiniEventTextCompleted(victimPlayer + " has been killed.", false, ChatEntry.EntryTypes.EnemyKill);
				}
				break;
			
			case "KilledMob":
				// Field layout: 0 to 4 killer id, level, kills, deaths and score, 5 mob object
				// name, 6 and 7 team titles.
				string expplayerID = m.GetString(0);
				int explevel = m.GetInt(1);
				int expkills = m.GetInt(2);
				int expdeaths = m.GetInt(3);
				int expscore = m.GetInt(4);
				string zombieIDValue = m.GetString(5);
				TeamTitleMessageUpdates(m.GetString(6), m.GetString(7));
				PlayerProfileUpdateScore(expplayerID, explevel, expkills, expdeaths, expscore);
				// only apply damage to other players mobs
				if (yourPlayerID != expplayerID && receivedMyPlayerID == true)
				{
					if (GameObject.Find(zombieIDValue))
					{
						GameObject zombie = GameObject.Find(zombieIDValue);
						// Other clients detonate the mob locally; the killer's own client is
						// skipped because it already handled the kill.
						zombie.SendMessage("Detonate", SendMessageOptions.DontRequireReceiver);
					}
					if (players.ContainsKey(m.GetString(0)))
					{
						// handle fire projectiles
						NetworkingPlayerShoot(m.GetString(0));
					}
				}
				break;
				
			case "YourPlayerBalance":
				// Both balances are replaced with the server's values.
				userVirtualBalance = m.GetInt(0);
				userPremiumBalance = m.GetInt(1);
				break;
			
			case "BuyWeaponFree":
				break;
				
			// Field layout: 0 id, 2 and 3 y and z, 7 team, 8 in-vehicle flag, 9 vehicle type, 10
			// vehicle object name, 11 to 13 clan id, name and tag.
			case "PlayerJoined":
				// create game object of player
				// skip yourself, unless testing purposes
				if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true)
				{
					GameObject playerInstance = (GameObject) Instantiate(PlayerPrefab);
					// The new player is placed at x 20000 with the message's y, lowered by the
					// prefab offset, and z; the next Move message tweens it to its real spot.
					playerInstance.transform.position = new Vector3(20000, m.GetFloat(2) - playerPrefabYOffsetToSubtract, m.GetFloat(3));
					playerInstance.name = m.GetString(0);
					// Team 1 is tagged "Team1" and any other team "Team2", the same rule
					// SwitchPlayerTeam uses.
					if (m.GetInt(7) == 1)
					{
						playerInstance.tag = "Team1";
					}
					else
					{
						playerInstance.tag = "Team2";
					}
					string miniMessageWithClanTag = string.Empty;
					if (m.GetString(13) != string.Empty)
					{
						miniMessageWithClanTag = "[" + m.GetString(13) + "] ";
					}
					miniMessageWithClanTag += m.GetString(0);
					// The same substring stripping as the voice join, and the stripped name also
					// becomes the floating name tag.
					miniMessageWithClanTag = miniMessageWithClanTag.Replace("simple", string.Empty);
					miniMessageWithClanTag = miniMessageWithClanTag.Replace("kong", string.Empty);
					playerInstance.transform.Find("NameTag").GetComponent<TextMesh>().text = miniMessageWithClanTag;
					gameManagerMenu.MiniEventText(miniMessageWithClanTag + " has entered the game.", false);
					
					// A profile is stored only for a new id, and it caches the components later
					// handlers reach through, so those handlers avoid repeated lookups.
					if (!players.ContainsKey(m.GetString(0)))
					{
						PlayerProfile newPlayer = new PlayerProfile();
						players[m.GetString(0)] = newPlayer;
						players[m.GetString(0)].isInThisGame = true;
						players[m.GetString(0)].playerID = m.GetString(0);
						players[m.GetString(0)].playerName = m.GetString(0);
						players[m.GetString(0)].playerClanID = m.GetString(11);
						players[m.GetString(0)].playerClanName = m.GetString(12);
						players[m.GetString(0)].playerClanTag = m.GetString(13);
						players[m.GetString(0)].teamID = m.GetInt(7);
						players[m.GetString(0)].playerGameObject = playerInstance;
						// Field 9 seeds the vehicle type. Move later treats 0 as walking and
						// tweens types 1 and 2.
						players[m.GetString(0)].playerVehicleType = m.GetInt(9);
						players[m.GetString(0)].playerVoiceNetworkProxy = playerInstance.GetComponent<VoiceChatNetworkProxy>();
						players[m.GetString(0)].animationComponent = playerInstance.GetComponent<AnimationC>();
						players[m.GetString(0)].NameTagNetworkNameTagController = playerInstance.transform.Find("NameTag").GetComponent<NetworkNameTagController>();
						players[m.GetString(0)].TeamIconNetworkNameTagController = playerInstance.transform.Find("TeamIcon").GetComponent<NetworkNameTagController>();
						players[m.GetString(0)].TeamIconTextMesh = playerInstance.transform.Find("TeamIcon").GetComponent<TextMesh>();
						// The vehicle manager is given the player id for its own use.
						players[m.GetString(0)].playerNetworkVehicleManager = playerInstance.transform.Find("NetworkVehicleManager").GetComponent<NetworkVehicleManager>();
						players[m.GetString(0)].playerNetworkVehicleManager.playerID = m.GetString(0);
						
						if (players[m.GetString(0)].playerID.StartsWith("Guest") == true)
						{
							players[m.GetString(0)].playerIsAGuest = true;
						}
						else
						{
							players[m.GetString(0)].playerIsAGuest = false;
						}
					}
					
					// This runs after the profile exists, because SetPlayersTeamTags indexes the
					// table directly.
					SetPlayersTeamTags(m.GetString(0));
					
					// custom for actions received in lobby data
					if (m.GetBoolean(8) == true)
					{
						// A player who joins while already in a vehicle gets that vehicle shown,
						// and the vehicle object named in field 10 is marked as in use.
						playerInstance.transform.Find("NetworkVehicleManager").SendMessage("SetNetworkVehicleType", m.GetInt(9));
						if (GameObject.Find(m.GetString(10)))
						{
							GameObject go = GameObject.Find(m.GetString(10));
							go.SendMessage("SetVehicleInUse", true);
						}
					}
				}
				// The count is refreshed even when the message was this player's own echo.
				totalPlayers = players.Count;
				break;
			
			case "Shooting":
				// Plays the fire effect for any known shooter, this player included when present
				// in the table.
				if (players.ContainsKey(m.GetString(0)))
				{
					NetworkingPlayerShoot(m.GetString(0));
				}
				break;
			
			case "ShootingUpdate":
				// The shooting state drives both the animation and the fire-effect loop in Update;
				// here 1 means shooting.
				if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true && players.ContainsKey(m.GetString(0)) && players[m.GetString(0)].playerGameObject != null)
				{
					players[m.GetString(0)].animationComponent.SetShootingState(m.GetInt(1));
					players[m.GetString(0)].playerStateShooting = m.GetInt(1);
					players[m.GetString(0)].animationComponent.AnimationUpdate();
				}
				break;
			
			case "RequestPlayerPosition":
				// Snaps the named player to the reported position with a zero-time tween, applying
				// the same y offset as Move.
				Debug.Log("RequestPlayerPosition received = " + m.GetString(0));
				
				if (players.ContainsKey(m.GetString(0)) && players[m.GetString(0)].playerGameObject != null)
				{
					// use tweening to make it smooth
					iTween.MoveTo(players[m.GetString(0)].playerGameObject, iTween.Hash("x", m.GetFloat(1), "y", m.GetFloat(2) - playerPrefabYOffsetToSubtract, "z", m.GetFloat(3), "onstart", "EmptySetting", "oncomplete", "EmptySetting", "time", 0, "delay", 0.0f, "easetype", iTween.EaseType.linear));
				}
				break;
			
			// Field layout: 0 id, 1 to 3 position, 4 to 6 rotation, 7 shooting state. Own echoes
			// and players without an object are skipped.
			case "Move":
				
				// skip yourself, unless testing purposes
				if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true && players.ContainsKey(m.GetString(0)) && players[m.GetString(0)].playerGameObject != null)
				{
					// set the state synced with animations
					players[m.GetString(0)].playerStateShooting = m.GetInt(7);
					
					// The full rotation is stored because NetworkingPlayerShoot aims tracers along
					// it.
					players[m.GetString(0)].targetRotation = new Vector3(m.GetFloat(4), m.GetFloat(5), m.GetFloat(6));
					Quaternion newTargetRotation = Quaternion.Euler(new Vector3(0, m.GetFloat(5), players[m.GetString(0)].playerGameObject.transform.eulerAngles.z));
					
					// Only the yaw is tweened onto the body, over 0.5 seconds; z keeps its current
					// value.
					iTween.RotateTo(players[m.GetString(0)].playerGameObject, new Vector3(0, m.GetFloat(5), players[m.GetString(0)].playerGameObject.transform.eulerAngles.z), 0.5f); 
					
					// The target position is stored so that ForceDownPlayerPosition can use the
					// latest network position.
					players[m.GetString(0)].targetPosition = new Vector3(m.GetFloat(1), m.GetFloat(2), m.GetFloat(3));
					
					float distanceToTravel = Vector3.Distance(players[m.GetString(0)].playerGameObject.transform.position, new Vector3(m.GetFloat(1), m.GetFloat(2), m.GetFloat(3)));
					
					// if vehicletype is not defined then make walker by default
					if (players[m.GetString(0)].playerVehicleType == 0)
					{
						// An unset vehicle type is treated as walking from the first move on.
						players[m.GetString(0)].playerVehicleType = 1;
					}
					
					if (players[m.GetString(0)].playerVehicleType == 1 )
					{
						// send animation update for walking and running
						players[m.GetString(0)].animationComponent.SetShootingState(m.GetInt(7));
						
						// if far away then get to them faster
						if (distanceToTravel > 60)
						{
							// The tween time depends on distance: beyond 60 units the player snaps
							// (time 0), from 5 to 60 the run animation plays over 0.2 seconds, and
							// under 5 the walk plays over 0.4 seconds. A 10 unit gap therefore
							// runs for 0.2 seconds.
							players[m.GetString(0)].animationComponent.SetWalkingState();
							distanceToTravel = 0.0f;
						}
						else if (distanceToTravel > 5)
						{
							players[m.GetString(0)].animationComponent.SetRunningState();
							distanceToTravel = 0.2f;
						}
						else
						{
							players[m.GetString(0)].animationComponent.SetWalkingState();
							distanceToTravel = 0.4f;
						}
						
						// use tweening to make it smooth
						iTween.MoveTo(players[m.GetString(0)].playerGameObject, iTween.Hash("x", m.GetFloat(1), "y", m.GetFloat(2) - playerPrefabYOffsetToSubtract, "z", m.GetFloat(3), "onstart", "AnimationUpdate", "oncomplete", "StopMoving", "time", distanceToTravel, "delay", 0.0f, "easetype", iTween.EaseType.linear));
					}
					else if (players[m.GetString(0)].playerVehicleType == 2)
					{
						// if far away then get to them faster
						if (distanceToTravel > 60)
						{
							// Type 2 uses the same distance-based times but without walk or run
							// animation. Vehicle types above 2 are not moved by this handler.
							distanceToTravel = 0.0f;
						}
						else if (distanceToTravel > 5)
						{
							distanceToTravel = 0.2f;
						}
						else
						{
							distanceToTravel = 0.4f;
						}
						
						// use tweening to make it smooth
						iTween.MoveTo(players[m.GetString(0)].playerGameObject, iTween.Hash("x", m.GetFloat(1), "y", m.GetFloat(2) - playerPrefabYOffsetToSubtract, "z", m.GetFloat(3), "onstart", "EmptySetting", "oncomplete", "EmptySetting", "time", distanceToTravel, "delay", 0.0f, "easetype", iTween.EaseType.linear));
					}
				}
				break;
			
			case "SetYourPlayerHealth":
				if (GlobalPlayerHealth._instance != null)
				{
					// Health comes from the server as an absolute value.
					GlobalPlayerHealth._instance.SendMessage("SetHealth", m.GetInt(0));
				}
				break;
			
			case "SetItemType":
				// Field layout: 0 item object name, 1 health type index (0 to 3), 2 flag. When the
				// flag is true the item is only marked as not picked up; otherwise its class and
				// type are set.
				if (GameObject.Find(m.GetString(0)))
				{
					Debug.Log("SetItemType = " + ItemTypesHealth[m.GetInt(1)]);
					GameObject go = GameObject.Find(m.GetString(0));
					if (m.GetBoolean(2) == true)
					{
						go.SendMessage("SetItemPickedUp", false);
					}
					else
					{
						go.SendMessage("SetItemClass", ItemClasses[0]);
						go.SendMessage("SetItemType", ItemTypesHealth[m.GetInt(1)]);
					}
				}
				break;
			
			case "SetItemTypeWeapon":
				// Same layout as SetItemType, with the index (0 to 6) into ItemTypesWeapons.
				if (GameObject.Find(m.GetString(0)))
				{
					Debug.Log("SetItemTypeWeapon = " + ItemTypesWeapons[m.GetInt(1)]);
					GameObject go = GameObject.Find(m.GetString(0));
					if (m.GetBoolean(2) == true)
					{
						go.SendMessage("SetItemPickedUp", false);
					}
					else
					{
						go.SendMessage("SetItemClass", ItemClasses[1]);
						go.SendMessage("SetItemType", ItemTypesWeapons[m.GetInt(1)]);
					}
				}
				break;
			
			case "SetItemPickUp":
				// Field layout: 0 player, 1 item name, 2 flag. The item is marked picked up only
				// for this player's own confirmed pickup; every other case marks it as not picked
				// up.
				if (yourPlayerID == m.GetString(0) && receivedMyPlayerID == true && m.GetBoolean(2) == true)
				{
					// set true for yourself
					if (GameObject.Find(m.GetString(1)))
					{
						GameObject go = GameObject.Find(m.GetString(1));
						go.SendMessage("SetItemPickedUp", true);
					}
				}
				else
				{
					// or you could have missed a message and picked up someones message when you logged in
					if (GameObject.Find(m.GetString(1)))
					{
						GameObject go = GameObject.Find(m.GetString(1));
						go.SendMessage("SetItemPickedUp", false);
					}
				}
				break;

			case "VehicleEntered":
				// Field layout: 0 player, 1 vehicle object name, 2 vehicle type. The vehicle is
				// marked in use for everyone.
				if (GameObject.Find(m.GetString(1)))
				{
					GameObject go = GameObject.Find(m.GetString(1));
					go.SendMessage("SetVehicleInUse", true);
					
					if (yourPlayerID == m.GetString(0) && receivedMyPlayerID == true)
					{
						// set vehicle type to vehicle selected
						GameObject _VehicleManager = GameObject.Find("VehicleManager");
						// The entering player switches their own vehicle type, and the FPS player
						// is then moved onto the vehicle's position and rotation.
						_VehicleManager.SendMessage("SetVehicleType", (VehicleManager.VehicleTypes)m.GetInt(2));

						// move player to that spot
						VehicleManager.currentFPSPlayer.transform.position = go.transform.position;
						VehicleManager.currentFPSPlayer.transform.rotation = go.transform.rotation;
					}
					else
					{
						// set other players vehicle to show
						if (GameObject.Find(m.GetString(0)))
						{
							GameObject player = GameObject.Find(m.GetString(0));
							// Other players show the vehicle on that player's model and record the
							// type, which Move then uses to choose its tween.
							player.transform.Find("NetworkVehicleManager").SendMessage("SetNetworkVehicleType", m.GetInt(2));
						}
						
						if (players.ContainsKey(m.GetString(0)))
						{
							players[m.GetString(0)].playerVehicleType = m.GetInt(2);
						}
					}
				}
				break;

			case "VehicleReset":
				if (GameObject.Find(m.GetString(0)))
				{
					GameObject go = GameObject.Find(m.GetString(0));
					// Marks the named vehicle object as no longer in use.
					go.SendMessage("SetVehicleInUse", false);
				}
				break;
			
			case "VehicleLeft":
				if (GameObject.Find(m.GetString(1)))
				{
					GameObject go = GameObject.Find(m.GetString(1));
					go.SendMessage("SetVehicleInUse", false);
				}
				
				if (yourPlayerID == m.GetString(0) && receivedMyPlayerID == true)
				{
					// Position and rotation are captured before switching back to Soldier and
					// written back after, so the player ends where they left the vehicle whatever
					// the switch does to the transform.
					Vector3 tempPlayerPosition = VehicleManager.currentFPSPlayer.transform.position;
					Quaternion tempPlayerRotation = VehicleManager.currentFPSPlayer.transform.rotation;
					
					// set vehicle to walk
					if (GameObject.Find("VehicleManager"))
					{
						GameObject _VehicleManager = GameObject.Find("VehicleManager");
						_VehicleManager.SendMessage("SetVehicleType", VehicleManager.VehicleTypes.Soldier);
					}
					
					VehicleManager.currentFPSPlayer.transform.position = tempPlayerPosition;
					VehicleManager.currentFPSPlayer.transform.rotation = tempPlayerRotation;
				}
				else
				{
					// set other players vehicle to show
					if (GameObject.Find(m.GetString(0)))
					{
						GameObject player = GameObject.Find(m.GetString(0));
						// Other clients switch the leaver's model back to type 1, walking.
						player.transform.Find("NetworkVehicleManager").SendMessage("SetNetworkVehicleType", 1);
					}
					
					// Only vehicle types of 2 and above drop back to 1; a 0 or 1 is left alone.
					if (players.ContainsKey(m.GetString(0)) && players[m.GetString(0)].playerVehicleType >= 2)
					{
						players[m.GetString(0)].playerVehicleType = 1;
					}
				}
				break;
			
			case "SetNetworkPlayerVehicleType":
				// Own echoes are skipped, because this player's vehicle is set locally through
				// SetVehicleType.
				if (yourPlayerID != m.GetString(0) && receivedMyPlayerID == true)
				{
					// set other players vehicle to show
					if (GameObject.Find(m.GetString(0)))
					{
						GameObject player = GameObject.Find(m.GetString(0));
						player.transform.Find("NetworkVehicleManager").SendMessage("SetNetworkVehicleType", m.GetInt(1));
					}
					
					if (players.ContainsKey(m.GetString(0)))
					{
						players[m.GetString(0)].playerVehicleType = m.GetInt(1);
					}
				}
				break;

			case "Chat":
				// Shown as "sender: text" in the chat log.
				gameManagerMenu.ChatText(m.GetString(0) + ": " + m.GetString(1), false);
				break;
			
			case "ForcedDisconnect":
				// The same steps as ForceDisconnect, run only when this player is the one named.
				gameManagerMenu.MiniEventTextCompleted(m.GetString(1), false, ChatEntry.EntryTypes.None);
				
				if (yourPlayerID == m.GetString(0) && receivedMyPlayerID == true)
				{
					joinedroom = false;
					// kill player
					if (GlobalPlayerHealth._instance != null)
					{
						GlobalPlayerHealth._instance.SendMessage("Die");
					}
					PreResetGameVariables();
					SetDeadControls();
					// remove connection to server
					if (pioCurrentRoomConnection != null)
					{
						pioCurrentRoomConnection.Disconnect();
					}
					gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
					ListRooms();
					gameManagerMenu.loginTitleMessage = "Retrieving Server List";
					gameManagerMenu.processingMessage = "Retrieving Server List";
				}
				break;
				
			case "ServerEventMessage":
				gameManagerMenu.MiniEventTextCompleted(m.GetString(0), false, ChatEntry.EntryTypes.None);
				break;
			
			case "PlayerLeft":
				// When this player is reported as leaving, the local player dies and the client
				// returns to the server list.
				if (yourPlayerID == m.GetString(0) && receivedMyPlayerID == true)
				{
					// kill player
					if (GlobalPlayerHealth._instance != null)
					{
						GlobalPlayerHealth._instance.SendMessage("Die");
					}
					SetDeadControls();
					
					gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
					ListRooms();
					gameManagerMenu.loginTitleMessage = "Retrieving Server List";
					gameManagerMenu.processingMessage = "Retrieving Server List";
				}
				
				// remove skeleton object of player
				if (GameObject.Find(m.GetString(0)))
				{
					// Removes the leaver's model by its id name.
					GameObject localPlayer = GameObject.Find(m.GetString(0));
					Destroy(localPlayer);
				}
				gameManagerMenu.MiniEventText(m.GetString(0) + " has left the server.", false);
				
				// The entry is flagged as gone before removal, and the count is refreshed
				// afterwards.
				if (players.ContainsKey(m.GetString(0)))
				{
					players[m.GetString(0)].isInThisGame = false;
					players.Remove(m.GetString(0));
				}
				totalPlayers = players.Count;
				break;
			}
		}
		// The whole queue is dropped after one pass, so each message is handled exactly once.
		currentRoomMsgList.Clear();
		
		if (joinedroom == true)
		{
			// The send block runs only when the counter reaches zero; every other physics step
			// just decrements it.
			if (tickTock == 0)
			{
				// quick UpdateMapObjectPosition and UpdateMapObjectRotation check
				if (isEditorServer == true)
				{
					// On an editor server the next send comes 21 physics steps later: 20
					// decrements plus the firing step.
					tickTock = 20;
					foreach(KeyValuePair<string, MapObject> mapObject in mapObjects)
					{
						if (mapObject.Value.sendUpdatePosition == true)
						{
							mapObject.Value.sendUpdatePosition = false;
							// Position takes priority over rotation: if an object has both flags
							// set, rotation goes out on a later tick.
							RequestUpdateMapObjectPosition(mapObject.Key,
								mapObject.Value.moTransform.position.x,
								mapObject.Value.moTransform.position.y,
								mapObject.Value.moTransform.position.z
								);
						}
						else if (mapObject.Value.sendUpdateRotation == true)
						{
							mapObject.Value.sendUpdateRotation = false;
							RequestUpdateMapObjectRotation(mapObject.Key,
								mapObject.Value.moTransform.eulerAngles.x,
								mapObject.Value.moTransform.eulerAngles.y,
								mapObject.Value.moTransform.eulerAngles.z
								);
						}
					}
				}
				else if (currentGameMode == GameModeTypes.SurvivalMMO ||
					currentGameMode == GameModeTypes.COOPSurvivalMMO)
				{
					// In the survival modes the interval grows by one step per three players: with
					// 7 players tickTock is 10 + 7 / 3 = 12, so the next send comes 13 steps
					// later.
					tickTock = 10;
					tickTock += (totalPlayers / 3);
				}
				else
				{
					// Other modes grow by one step per four players: with 9 players tickTock is 8
					// + 9 / 4 = 10.
					tickTock = 8;
					// Positions are then compared after rounding to one decimal with FloatRound,
					// so movement below that precision sends nothing.
					tickTock += (totalPlayers / 4);
				}

				// handle toggling player states
				CheckPlayerState();
				
				// areas that should be calculated in separate thread or calculated off your own follow speed.
				if (yourUpdatedPosition.x != FloatRound(VehicleManager.currentFPSPlayer.transform.position.x) ||
					yourUpdatedPosition.y != FloatRound(VehicleManager.currentFPSPlayer.transform.position.y) ||
					yourUpdatedPosition.z != FloatRound(VehicleManager.currentFPSPlayer.transform.position.z))
				{
					// update connected clients of your position
					pioCurrentRoomConnection.Send("Move", FloatRound(VehicleManager.currentFPSPlayer.transform.position.x), FloatRound(VehicleManager.currentFPSPlayer.transform.position.y), FloatRound(VehicleManager.currentFPSPlayer.transform.position.z),
						FloatRound(VehicleManager.currentFPSPlayer.transform.eulerAngles.x), FloatRound(VehicleManager.currentFPSPlayer.transform.eulerAngles.y), FloatRound(VehicleManager.currentFPSPlayer.transform.eulerAngles.z), (int)currentPlayerState);
					
					// update your position
					yourUpdatedPosition = new Vector3(FloatRound(VehicleManager.currentFPSPlayer.transform.position.x), FloatRound(VehicleManager.currentFPSPlayer.transform.position.y), FloatRound(VehicleManager.currentFPSPlayer.transform.position.z));
					// The stored rotation records only what was sent. The send decision compares
					// position alone, so turning on the spot goes out only with the next position
					// change.
					yourUpdatedRotation = new Vector3(FloatRound(VehicleManager.currentFPSPlayer.transform.eulerAngles.x), FloatRound(VehicleManager.currentFPSPlayer.transform.eulerAngles.y), FloatRound(VehicleManager.currentFPSPlayer.transform.eulerAngles.z));
					yourUpdatedIsShooting = isPlayerShooting;
				}
				else if (yourUpdatedIsShooting != isPlayerShooting)
				{
					// When the position is unchanged but the shooting flag flipped, only the state
					// is sent.
					yourUpdatedIsShooting = isPlayerShooting;
					pioCurrentRoomConnection.Send("ShootingUpdate", (int)currentPlayerState);
				}
			}
			else
			{
				// Counting down happens only while in a room, so tickTock keeps its value across
				// disconnects.
				tickTock -= 1;
			}
		}
	}
	
	
	/// <summary>
	/// Leaves the game room from the client side: it kills the player, resets the tables, unlocks
	/// the cursor, disconnects and lists rooms again. The game-room YourPlayerID handler calls it
	/// when ScenePackageManager is missing.
	/// </summary>
	public void ForceDisconnect()
	{
		joinedroom = false;
		// kill player
		if (GlobalPlayerHealth._instance != null)
		{
			GlobalPlayerHealth._instance.SendMessage("Die");
		}
		PreResetGameVariables();
		SetDeadControls();
		// remove connection to server
		if (pioCurrentRoomConnection != null)
		{
			pioCurrentRoomConnection.Disconnect();
		}
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
		ListRooms();
		gameManagerMenu.loginTitleMessage = "Retrieving Server List";
		gameManagerMenu.processingMessage = "Retrieving Server List";
	}
	
	
	// handles team tags
	private void SetPlayersTeamTags(string passedPlayerID)
	{
		// The player id must already be in players. Tags and icons depend on game mode, clan and
		// team: survival marks clanmates "[ + ]" and everyone else "?"; coop survival marks
		// clanmates "[ + ]" and others "+"; team modes mark teammates "+" or "[ + ]" for clanmates
		// and opponents "X" or "- X -". An empty yourClanID never matches.
		if (players[passedPlayerID].playerGameObject != null)
		{
			// In SurvivalMMO teams are ignored, so every non-clan player is shown as an enemy.
			if (currentGameMode == GameModeTypes.SurvivalMMO)
			{
				if (players[passedPlayerID].playerClanID == yourClanID &&
						yourClanID != string.Empty)
				{
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					players[passedPlayerID].TeamIconTextMesh.text = "[ + ]";
				}
				else
				{
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					players[passedPlayerID].TeamIconTextMesh.text = "?";
				}
			}
			else if (currentGameMode == GameModeTypes.COOPSurvivalMMO)
			{
				// In COOPSurvivalMMO every non-clan player is shown as an ally.
				if (players[passedPlayerID].playerClanID == yourClanID &&
						yourClanID != string.Empty)
				{
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					players[passedPlayerID].TeamIconTextMesh.text = "[ + ]";
				}
				else
				{
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsAllyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsAllyTarget;
					players[passedPlayerID].TeamIconTextMesh.text = "+";
				}
			}
			else if (players[passedPlayerID].teamID == myTeamID)
			{
				if (players[passedPlayerID].playerClanID == yourClanID &&
						yourClanID != string.Empty)
				{
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					players[passedPlayerID].TeamIconTextMesh.text = "[ + ]";
				}
				else
				{
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsAllyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsAllyTarget;
					players[passedPlayerID].TeamIconTextMesh.text = "+";
				}
			}
			else
			{
				// An opponent from this player's own clan keeps the enemy type but gets the "- X
				// -" icon.
				if (players[passedPlayerID].playerClanID == yourClanID &&
						yourClanID != string.Empty)
				{
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					players[passedPlayerID].TeamIconTextMesh.text = "- X -";
				}
				else
				{
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					players[passedPlayerID].TeamIconTextMesh.text = "X";
				}
			}
		}
	}
	
	
	/// <summary>
	/// Maps the isPlayerShooting flag onto the state enum just before each send tick reads it.
	/// </summary>
	private void CheckPlayerState()
	{
		if (isPlayerShooting == true)
		{
			currentPlayerState = PlayerStateTypes.Shooting;
		}
		else
		{
			currentPlayerState = PlayerStateTypes.Idle;
		}
	}
	
	/// <summary>
	/// The player id must be in players. The model always gets OnShooting, and a tracer bullet
	/// spawns only when cachedGameQuality is above 0.
	/// </summary>
	public void NetworkingPlayerShoot(string passedPlayerID)
	{
		if (players[passedPlayerID].playerGameObject != null)
		{
			players[passedPlayerID].playerGameObject.SendMessage("OnShooting", true);
			
			// spawn bullets
			if (cachedGameQuality > 0)
			{
				// Random pitch and yaw offsets between -1.5 and +1.5 degrees spread the tracers
				// into a cone.
				Quaternion bulletConeAngleModifier = Quaternion.Euler(UnityEngine.Random.Range(-bulletConeAngle, bulletConeAngle), UnityEngine.Random.Range(-bulletConeAngle, bulletConeAngle), 0);
				
				GameObject bulletInstance;
				Vector3 tempGunVectors = players[passedPlayerID].playerGameObject.transform.position;
				// Tracers start 2.6 units above the model's origin.
				tempGunVectors.y += 2.6f;
				// Teammates fire the ally bullet prefab and everyone else the enemy prefab; in
				// survival modes teamID may not match, so most players count as enemies there.
				if (players[passedPlayerID].teamID == myTeamID)
				{
					bulletInstance = Spawner.Spawn(allyBulletPrefab, tempGunVectors, Quaternion.Euler(players[passedPlayerID].targetRotation) * bulletConeAngleModifier);
				}
				else
				{
					bulletInstance = Spawner.Spawn(enemyBulletPrefab, tempGunVectors, Quaternion.Euler(players[passedPlayerID].targetRotation) * bulletConeAngleModifier);
				}
				
				SimpleBullet bulletScript = bulletInstance.GetComponent<SimpleBullet>();
			}
		}
	}
	
	/// <summary>
	/// Leaves the final scoreboard, which lets score and title updates through again, and zeroes
	/// every known player's kills, score and deaths.
	/// </summary>
	public void ReadyForNextRound()
	{
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
		showingFinalScoreboard = false;
		
		foreach(KeyValuePair<string, PlayerProfile> player in players)
		{
			player.Value.kills = 0;
			player.Value.score = 0;
			player.Value.deaths = 0;
		}
	}
	
	
	/// <summary>
	/// Music plays only when allowed. An empty roomNameToJoin creates a new timestamped room;
	/// otherwise the chosen room is joined.
	/// </summary>
	public void SceneLoaded()
	{
		if (allowMusic == true)
		{
			GameSoundManager.PlaySound(MapManager.GetMapProfile(mapNameToDownload).songName, musicVolume);
		}
		
		if (roomNameToJoin == string.Empty)
		{
			CreateOrJoinRoom();
		}
		else
		{
			// skip connecting, because its in the joinserver function by finding the name in a textfield
			OnlyJoinRoom();
		}
	}
	
	/// <summary>
	/// Editor counterpart of SceneLoaded, choosing between a new editor room and the named one.
	/// </summary>
	public void EditorLoaded()
	{
		Debug.Log("EditorLoaded");
		
		if (roomNameToJoin == string.Empty)
		{
			CreateOrJoinEditorRoom();
		}
		else
		{
			// skip connecting, because its in the joinserver function by finding the name in a textfield
			OnlyJoinEditorRoom();
		}
	}
	
	/// <summary>
	/// Voice counterpart of SceneLoaded, choosing between a new voice room and the one named in
	/// voiceRoomNameToJoin.
	/// </summary>
	public void VoiceLoaded()
	{
		if (voiceRoomNameToJoin == string.Empty)
		{
			CreateOrJoinVoiceRoom();
		}
		else
		{
			// skip connecting, because its in the joinserver function by finding the name in a textfield
			OnlyJoinVoiceRoom();
		}
	}
	
	/// <summary>
	/// Only capture-the-point mode uses the capturePoints slots; other modes leave them as they
	/// are.
	/// </summary>
	public void SceneSetup()
	{
		// capture point clear out and add to array
		if (currentGameMode == GameManager.GameModeTypes.CTP)
		{
			// clear out existing capturepoints before building new ones
			for (int i = 0; i < capturePoints.Length; i++)
			{
				capturePoints[i] = null;
			}
			GameObject[] cps = GameObject.FindGameObjectsWithTag("CapturePoint");
			foreach (GameObject cp in cps)
			{
				// Each CapturePoint-tagged object must be named with its slot number from 0 to 4;
				// a non-numeric name makes int.Parse throw. After renaming to "CapturePointID"
				// plus the number, a second call would no longer parse these names.
				capturePoints[int.Parse(cp.name)] = cp;
				cp.name = "CapturePointID" + cp.name;
			}
		}
	}
	
	
	public void ShutdownServer()
	{
		if (joinedroom == true)
		{
			// Sends only the request; whether the server shuts down is up to the server.
			pioCurrentRoomConnection.Send("ShutdownServer");
		}
	}
	
	
	public void VoiceChat(VoiceChatPacket packet)
	{
		if (joinedVoiceRoom == true)
		{
			// Sends nothing outside a voice room. The compression code is narrowed to a byte and
			// widened to an int, matching how Update decodes field 3.
			pioVoiceRoomConnection.Send("VoiceChat", packet.Length, packet.Data, (int)(byte)packet.Compression, packet.SampleSize, packet.Frequency);
		}
	}
	
	public void RequestVoiceGroupChange(int passedGroupID)
	{
		if (joinedVoiceRoom == true)
		{
			// The group change comes back as a ChangeGroup message, which Update applies.
			pioVoiceRoomConnection.Send("ChangeGroup", passedGroupID);
		}
	}
	
	
	public void RequestPlayerPosition(string passedPlayerID)
	{
		// Unlike the other senders, this one also checks that the connection is still open.
		if (joinedroom == true && pioCurrentRoomConnection.Connected)
		{
			pioCurrentRoomConnection.Send("RequestPlayerPosition", passedPlayerID);
		}
	}
	
	public void ForceDownPlayerPosition(string passedPlayerID)
	{
		// Moves a remote player down at once from the last position received in Move. Walkers drop
		// 10 units below it, while any other vehicle type is placed at the absolute height -70.
		if (joinedroom == true && passedPlayerID != null && players.ContainsKey(passedPlayerID) && players[passedPlayerID].playerGameObject != null)
		{
			// use tweening to make it smooth
			Vector3 tempPlayerPosition = players[passedPlayerID].targetPosition;

			if (players[passedPlayerID].playerVehicleType == 1)
			{
				iTween.MoveTo(players[passedPlayerID].playerGameObject, iTween.Hash("x", tempPlayerPosition.x, "y", tempPlayerPosition.y - 10, "z", tempPlayerPosition.z, "onstart", "EmptySetting", "oncomplete", "EmptySetting", "time", 0, "delay", 0.0f, "easetype", iTween.EaseType.linear));
			}
			else
			{
				iTween.MoveTo(players[passedPlayerID].playerGameObject, iTween.Hash("x", tempPlayerPosition.x, "y", -70, "z", tempPlayerPosition.z, "onstart", "EmptySetting", "oncomplete", "EmptySetting", "time", 0, "delay", 0.0f, "easetype", iTween.EaseType.linear));
			}
			
		}
	}
	
	
	public void RequestClanProfile(string passedClanID)
	{
		// The game room is preferred; the voice room is used only when no game room is joined.
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestClanProfile", passedClanID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("RequestClanProfile", passedClanID);
		}
	}
	
	public void RequestClanProfileByName(string passedClanID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestClanProfileByName", passedClanID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("RequestClanProfileByName", passedClanID);
		}
	}
	
	public void ApplyToClan(string passedClanID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ApplyToClan", passedClanID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ApplyToClan", passedClanID);
		}
	}
	
	public void ApplyToClanByName(string passedClanID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ApplyToClanByName", passedClanID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ApplyToClanByName", passedClanID);
		}
	}
	
	public void AcceptClanApplication(string passedPlayerID)
	{
		// Sent only over the game room; a voice-only session cannot accept applications.
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("AcceptClanApplication", passedPlayerID);
		}
	}
	
	public void DenyClanApplication(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("DenyClanApplication", passedPlayerID);
		}
	}
	
	public void RequestClanApplications()
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestClanApplications");
		}
	}
	
	public void RequestClanListByLargest()
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestClanListByLargest");
		}
	}
	
	public void RequestClanListByAlphabet()
	{
		if (joinedroom == true)
		{
			// Sends the current alphabetical search bounds held in clanSearchStart and
			// clanSearchEnd.
			pioCurrentRoomConnection.Send("RequestClanListByAlphabet", clanSearchStart, clanSearchEnd);
		}
	}
	
	public void RequestYourClanMembersListComplete()
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestYourClanMembersListComplete");
		}
	}
	
	public void RequestYourClanMembersListOnline()
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestYourClanMembersListOnline");
		}
	}
	
	public void RequestYourClanMembersListOffline()
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestYourClanMembersListOffline");
		}
	}
	
	public void RequestClanMembersListComplete(string passedClanID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestClanMembersListComplete", passedClanID);
		}
	}
	
	public void RequestClanMembersListOnline(string passedClanID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestClanMembersListOnline", passedClanID);
		}
	}
	
	public void RequestClanMembersListOffline(string passedClanID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestClanMembersListOffline", passedClanID);
		}
	}
	
	public void CreateClan(string passedClanName, string passedClanTag, string passedClanDescription, string passedClanWebSite)
	{
		if (joinedroom == true)
		{
			// The reply is handled by the CreateClan case in FixedUpdate, which updates the create
			// button.
			pioCurrentRoomConnection.Send("CreateClan", passedClanName, passedClanTag, passedClanDescription, passedClanWebSite);
		}
	}
	
	public void LeaveClan()
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("LeaveClan");
		}
	}
	
	public void KickFromClan(string passedPlayerID)
	{
		// Like the promote and demote methods below, this uses the game room when joined and the
		// voice room otherwise.
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("KickFromClan", passedPlayerID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("KickFromClan", passedPlayerID);
		}
	}
	
	public void InviteToClan(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("InviteToClan", passedPlayerID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("InviteToClan", passedPlayerID);
		}
	}
	
	public void AcceptInviteToClan()
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("AcceptInviteToClan");
		}
	}
	
	public void ClanPromote(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ClanPromote", passedPlayerID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ClanPromote", passedPlayerID);
		}
	}
	
	public void ClanDemote(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ClanDemote", passedPlayerID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ClanDemote", passedPlayerID);
		}
	}
	
	public void ClanGameServersPromote(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ClanGameServersPromote", passedPlayerID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ClanGameServersPromote", passedPlayerID);
		}
	}
	
	public void ClanGameServersDemote(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ClanGameServersDemote", passedPlayerID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ClanGameServersDemote", passedPlayerID);
		}
	}
	
	public void ClanVoiceServersPromote(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ClanVoiceServersPromote", passedPlayerID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ClanVoiceServersPromote", passedPlayerID);
		}
	}
	
	public void ClanVoiceServersDemote(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ClanVoiceServersDemote", passedPlayerID);
		}
		else if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ClanVoiceServersDemote", passedPlayerID);
		}
	}
	
	public void RequestExtendedPlayerProfile(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			// The reply is handled by the ExtendedPlayerProfile case in FixedUpdate.
			pioCurrentRoomConnection.Send("RequestExtendedPlayerProfile", passedPlayerID);
		}
	}
	
	public void RequestVoiceExtendedPlayerProfile(string passedPlayerID)
	{
		Debug.Log("RequestVoiceExtendedPlayerProfile");
		if (joinedVoiceRoom == true)
		{
			// Voice counterpart of RequestExtendedPlayerProfile; the reply is handled by the voice
			// ExtendedPlayerProfile case in Update.
			pioVoiceRoomConnection.Send("RequestExtendedPlayerProfile", passedPlayerID);
		}
	}
	
	public void AdminServerKick(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			// Admin and vote actions each have separate game and voice versions, and each sends
			// only on its own connection.
			pioCurrentRoomConnection.Send("AdminServerKick", passedPlayerID);
		}
	}
	
	public void AdminVoiceServerKick(string passedPlayerID)
	{
		if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("AdminServerKick", passedPlayerID);
		}
	}
	
	public void VoteServerKick(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("VoteServerKick", passedPlayerID);
		}
	}
	
	public void VoteVoiceServerKick(string passedPlayerID)
	{
		if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("VoteServerKick", passedPlayerID);
		}
	}
	
	public void AdminServerIPBan(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("AdminServerIPBan", passedPlayerID);
		}
	}
	
	public void AdminVoiceServerIPBan(string passedPlayerID)
	{
		if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("AdminServerIPBan", passedPlayerID);
		}
	}
	
	public void VoteServerIPBan(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("VoteServerIPBan", passedPlayerID);
		}
	}
	
	public void VoteVoiceServerIPBan(string passedPlayerID)
	{
		if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("VoteServerIPBan", passedPlayerID);
		}
	}
	
	public void ReportLanguage(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ReportLanguage", passedPlayerID);
		}
	}
	
	public void ReportVoiceLanguage(string passedPlayerID)
	{
		if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ReportLanguage", passedPlayerID);
		}
	}
	
	public void ReportHacking(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ReportHacking", passedPlayerID);
		}
	}
	
	public void ReportVoiceHacking(string passedPlayerID)
	{
		if (joinedVoiceRoom == true)
		{
			pioVoiceRoomConnection.Send("ReportHacking", passedPlayerID);
		}
	}
	
	public void SetVehicleType(VehicleManager.VehicleTypes passedVehicleType)
	{
		// The local vehicle changes first, even when not in a room; the server is told only while
		// joinedroom is set. A VehicleManager object must exist.
		GameObject _VehicleManager = GameObject.Find("VehicleManager");
		_VehicleManager.SendMessage("SetVehicleType", passedVehicleType);
		
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("SetVehicleType", (int)passedVehicleType);
		}
	}
	
	public void RequestItemPickup(string passedItemID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestItemPickup", passedItemID);
		}
	}
	
	public void RequestItemType(string passedItemID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("RequestItemType", passedItemID);
		}
	}
	
	public void SetCurrentWeaponTypeToUse(string passedWeaponType)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("SetCurrentWeaponTypeToUse", passedWeaponType);
		}
	}
	
	
	public void RequestHelicopter(string passedVehicleID)
	{
		if (joinedroom == true)
		{
			// The vehicle id goes out with type 2, the type Move tweens without walk animation.
			pioCurrentRoomConnection.Send("RequestHelicopter", passedVehicleID, 2);
		}
	}
	
	
	public void ExitVehicle()
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ExitVehicle");
		}
	}
	
	public void SendCapturePointState(int passedCapturePointID, bool passedCapturePointState)
	{
		if (joinedroom == true)
		{
			// Sends the capture point index with its state flag; progress comes back through
			// CapturePointsUpdate.
			pioCurrentRoomConnection.Send("CapturePointState", passedCapturePointID, passedCapturePointState);
		}
	}
	
	
	void SwitchPlayerTeam()
	{
		if (joinedroom == true)
		{
			// Only sends the request; the SwitchPlayerTeam message handled in FixedUpdate is what
			// changes teams locally.
			pioCurrentRoomConnection.Send("SwitchPlayerTeam");
		}
	}
	
	
	public void PlayerHasRespawned()
	{
		// The server is told about the respawn, and the cursor lock is requested for the next
		// Update regardless of room state.
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("PlayerHasRespawned");
		}
		
		setMouseLock = true;
		setMouseLockValue = true;
		playerIsAlive = true;
	}
	
	public void SetDeadControls()
	{
		// The unlock is applied on the next Update. The menu shows Deploy, or the final scoreboard
		// while a round-end board is up.
		setMouseLock = true;
		setMouseLockValue = false;
		playerIsAlive = false;
		
		// toggle the menu
		if (showingFinalScoreboard == false)
		{
			gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
		}
		else
		{
			gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.FinalScoreboard;
		}
	}
	
	//IWasKilledByZombie
	
	public void IWasKilledByZombie(string passedPlayerID)
	{
		// The result comes back as an IWasKilledByZombie message, which FixedUpdate turns into the
		// death effects.
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("IWasKilledByZombie", passedPlayerID);
		}
	}
	
	//ApplyDamageFromNPC
	public void ApplyDamageFromNPC()
	{
		if (joinedroom == true)
		{
			// The new health comes back as ApplyDamageFromNPC and is applied in FixedUpdate.
			pioCurrentRoomConnection.Send("ApplyDamageFromNPC");
		}
	}
	
	
	//ApplyDamageToNetworkPlayer
	public void ApplyDamageToNetworkPlayer(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			// The hit comes back as ApplyDamageToNetworkPlayer; only the target applies the
			// returned health.
			pioCurrentRoomConnection.Send("ApplyDamageToNetworkPlayer", passedPlayerID);
		}
	}
	
	public void ApplyDamageToNetworkPlayerHS(string passedPlayerID)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ApplyDamageToNetworkPlayerHS", passedPlayerID);
		}
	}
	
	public static void ApplyDamageToMob(string zombieIDValue)
	{
		// Static so mob scripts can call it without an instance; it relies on the static
		// connection and joinedroom flag.
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ApplyDamageToMob", zombieIDValue);
		}
	}
	public static void ApplyDamageToMob100(string zombieIDValue)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("ApplyDamageToMob100", zombieIDValue);
		}
	}
	public static void KilledMob(string zombieIDValue)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("KilledMob", zombieIDValue);
		}
	}
	
	public void BuyWeapon(string weaponName)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("BuyWeapon", weaponName);
		}
	}
	
	public void CollectWeapon(string weaponName)
	{
		if (joinedroom == true)
		{
			pioCurrentRoomConnection.Send("CollectWeapon", weaponName);
		}
	}
	
	
	public void WithDrawVirtualBalance(float amount)
	{
		if (joinedroom == true)
		{
			// The amount is sent as a float, unlike the int balances received in
			// YourPlayerBalance.
			pioCurrentRoomConnection.Send("WithDrawVirtualBalance", amount);
		}
	}
	
	
	// fake for now
	public void AddVirtualBalance(int amount)
	{
	}
	
	
	private void AllowChatVisibility(bool setChatVisibility)
	{
		// Only stores the flag on the menu; the menu decides how to use it.
		gameManagerMenu.allowChatVisibility = setChatVisibility;
	}
	
	
	// Lock and Unlock functions
	public void activateMenu() 
	{
		// On an editor server the cursor stays free and nothing is unfrozen or frozen. Otherwise
		// every child receives Unlock, the cursor is released and the Player-tagged object, if
		// any, is frozen.
		if (isEditorServer == false)
		{
			BroadcastMessage ("Unlock");
			Screen.lockCursor = false;

			if (GameObject.FindWithTag("Player"))
			{
				GameObject go = GameObject.FindWithTag("Player");
				go.BroadcastMessage("Freeze",SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void deActivateMenu() 
	{
		if (isEditorServer == false)
		{
			// Lock is broadcast to this object's children and the cursor is captured.
			BroadcastMessage ("Lock");
			Screen.lockCursor = true;

			// Unlike activateMenu there is no existence check here, so a Player-tagged object must
			// be present when the lock is applied.
			GameObject go = GameObject.FindWithTag("Player");
			go.BroadcastMessage("UnFreeze",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	private void PlayerProfileUpdateTeam(string passedPlayerID, int passedTeamID)
	{
		// Unknown ids are ignored, so the team of a player not yet joined is not recorded here.
		if (players.ContainsKey(passedPlayerID))
		{
			players[passedPlayerID].teamID = passedTeamID;
		}
	}
	
	
	private void PlayerProfileUpdateScore(string passedPlayerID, int passedLevel, int passedKills, int passedDeaths, int passedScore)
	{
		// Updates are dropped while the final scoreboard is showing, so the shown results stay
		// fixed until ReadyForNextRound.
		if (players.ContainsKey(passedPlayerID) && showingFinalScoreboard == false)
		{
			players[passedPlayerID].level = passedLevel;
			players[passedPlayerID].kills = passedKills;
			players[passedPlayerID].deaths = passedDeaths;
			players[passedPlayerID].score = passedScore;
		}
	}
	
	
	private void TeamTitleMessageUpdates(string passedTeam1Title, string passedTeam2Title)
	{
		// Titles are frozen the same way while the final scoreboard shows.
		if (showingFinalScoreboard == false)
		{
			gameManagerMenu.team1TitleMessage = passedTeam1Title;
			gameManagerMenu.team2TitleMessage = passedTeam2Title;
		}
	}
	
	
	public float FloatRound(float passedFloat)
	{
		// Rounds to one decimal: 12.34 becomes 123.4, rounds to 123 and returns 12.3. Mathf.Round
		// sends exact halves to the even neighbour, so 0.25 gives 2.5, then 2, then 0.2.
		return Mathf.Round(passedFloat * 10.0f) / 10.0f;
	}
	
	
	public static bool IsEven(int passedInt)
	{
		// Negative numbers work too: -4 % 2 is 0, which is even, and -3 % 2 is -1, which is not.
		if (passedInt % 2 == 0)
		{
			return true;
		}
		return false;
	}
	
	
	public static bool IsModulo(int passedInt, int passedModulo)
	{
		// A passedModulo of 0 throws DivideByZeroException; with 12 and 4 the remainder is 0, so
		// the result is true.
		if (passedInt % passedModulo == 0)
		{
			return true;
		}
		return false;
	}
}
