// Stand-in for the Unity voice chat plugin: VoiceChatPacket, VoiceChatCompression,
// VoiceChatNetworkProxy (counts and logs the samples it is handed for playback) and
// VoiceChatRecorder (push to talk: transmitting while its button is down). No audio device here.
using UnityEngine;

public enum VoiceChatCompression : byte { Raw }

public class VoiceChatPacket
{
    public VoiceChatCompression Compression;
    public int Length;
    public byte[] Data;
    public string NetworkId;
    public int SampleSize;
    public int Frequency;
}

public class VoiceChatNetworkProxy : MonoBehaviour
{
    public int packetsReceived;
    public int bytesReceived;

    public void OnNewSampleReceived(VoiceChatPacket packet)
    {
        packetsReceived++;
        bytesReceived += packet.Length;
        if (packetsReceived == 1) Debug.Log("voice from " + packet.NetworkId + " on " + name + ": " + packet.Length + " bytes, " + packet.Frequency + " Hz");
    }
}

public class VoiceChatRecorder : MonoBehaviour
{
    public static VoiceChatRecorder Instance;
    public bool voiceButtonIsDown;

    public bool IsTransmitting { get { return voiceButtonIsDown && enabled; } }

    void Awake()
    {
        Instance = this;
    }
}
