// The voice side of the scene: GameSettings (LoadVoiceChatPrefab, which instantiates the voice chat
// prefab, the plugin's recorder and the local player's proxy, when VOICE CHAT is first opened; kept
// across scene loads so the recorder lives on in a game) and GameManager.PlayerVoicePrefab, the
// "<id>Voice" proxy of each other player in the voice room.
using UnityEngine;

public static partial class Scene
{
    static void Voice()
    {
        GameObject voiceChat = Engine.Prefab("VoiceChat");
        voiceChat.AddComponent<VoiceChatRecorder>();
        voiceChat.AddComponent<VoiceChatNetworkProxy>().isMine = true;

        GameObject settings = new GameObject("GameSettings");
        settings.AddComponent<LoadVoiceChatPrefab>().prefabToLoad = voiceChat;
        settings.AddComponent<DontDestroyThisObject>();

        GameObject playerVoice = Engine.Prefab("PlayerVoice");
        playerVoice.AddComponent<VoiceChatNetworkProxy>();
        GameObject.Find("PlayerIOSettings").GetComponent<GameManager>().PlayerVoicePrefab = playerVoice;
    }
}
