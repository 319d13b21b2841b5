/*
 * Holds player and map-object data in public fields only, with no methods. PlayerProfile gathers
 * one player's identity, team and group, round and lifetime statistics, moderation counters and
 * vote or report toggles, clan and server details, and cached scene references with movement
 * targets. MapObject pairs an object's string identifiers with its scene references and send
 * flags.
 */
using UnityEngine;

public class PlayerProfile 
{
    public bool isAFK = false;

    
    public string playerID = string.Empty;
    public int teamID = 0;

    /// <summary>
    /// groupID is a plain int read against the numbered list below, and a new profile starts at 0.
    /// </summary>
    public int groupID = 0;
    // 0 - Normal
    // 1 - Server Moderator
    // 2 - Global Moderator
    // 3 - Developer
    // 4 - World Builder
    // 5 - VIP User
    // 6 - MVP User
    // 7 - Admin User

    public string playerName = string.Empty;
    public int kills = 0;      // these refer to player_kills and player_deaths of current game round
    public int deaths = 0;
    public int score = 0;
    public int level = 0, XP = 0;

    // total kills and deaths, and trophies are shown in user profile context menu
    public int totalKills = 0;
    public int totalDeaths = 0;
    public int totalNPCKills = 0;

    public int serverKicks = 0;
    // for server info dialog...
    public int serverKickVotes = 0;
    public int serverIPBans = 0;
    public int serverIPBanVotes = 0;

    public bool voteServerKick = false, voteServerIPBan = false; // these are used to toggle server-bans in context-menu
    /// <summary>
    /// These per-profile toggles are separate booleans, apart from the languageFlags and
    /// hackingFlags counts below.
    /// </summary>
    public bool reportLanguage = false, reportHacking = false;

    public int languageFlags = 0;
    public int hackingFlags = 0;

    //playerClan RankLevel
    public string playerClanID = string.Empty;
    public string playerClanName = string.Empty; //only client
    public string playerClanTag = string.Empty; //only client
    public string playerClanCreator = string.Empty;

    public string playerInviteClanID = string.Empty;
    public string playerInviteClanName = string.Empty;
    public string playerApplicationClanID = string.Empty;

    public bool playerIsAGuest = false;

    public string playerProfileDescription = string.Empty;

    public int playerClanRank = 0;
    public int playerClanVoiceServers = 0;
    public int playerClanVoiceServersRank = 0;
    public int playerClanGameServers = 0;
    public int playerClanGameServersRank = 0;

    public string playerCurrentGameServer = string.Empty;
    public string playerCurrentGameServerMode = string.Empty;
    public string playerCurrentGameServerMap = string.Empty;

    public string playerCurrentVoiceServer = string.Empty;

    //placeholders and cache variables
    public bool showPlayer = true;
    public bool isInThisGame = true;
    /// <summary>
    /// A new profile starts with playerDead set to true, alongside showPlayer and isInThisGame.
    /// </summary>
    public bool playerDead = true;
    public AnimationC animationComponent = null;
    public VoiceChatNetworkProxy playerVoiceNetworkProxy = null;
    public GameObject playerGameObject = null;
    public Transform playerPrefabTransform = null;
    public Vector3 targetPosition = new Vector3(20000, 0, 0);
    public Vector3 targetRotation = new Vector3(0, 0, 0);
    /// <summary>
    /// With no initializer this field is default(Quaternion), all four components zero, unlike
    /// Quaternion.identity.
    /// </summary>
    public Quaternion targetLocalRotation;
    public float targetSmoothing = 3;
    public int playerVehicleType = 1;
    public int playerStateShooting = 0;
    /// <summary>
    /// Both name tag controller references are declared on one line and stay null until assigned.
    /// </summary>
    public NetworkNameTagController NameTagNetworkNameTagController = null, TeamIconNetworkNameTagController = null;
    public TextMesh TeamIconTextMesh = null;
    public NetworkVehicleManager playerNetworkVehicleManager = null;
}

public class MapObject
{
    public string objectID = string.Empty;
    public string objectType = string.Empty;
    public string objectName = string.Empty;

    public GameObject moGameObject = null;
    public Transform moTransform = null;

    /// <summary>
    /// All three send flags start false, so a new MapObject marks none of position, rotation or
    /// scale for sending until one is set.
    /// </summary>
    public bool sendUpdatePosition = false;
    public bool sendUpdateRotation = false;
    public bool sendUpdateScale = false;
    public string categoryType = "Default";
    /// <summary>
    /// A new MapObject begins locked in the "Default" category.
    /// </summary>
    public bool isLocked = true;
}
