// Stand-in for the Unity voice chat plugin: VoiceChatPacket, VoiceChatCompression,
// VoiceChatNetworkProxy (counts and logs the samples it is handed for playback; the local player's
// proxy hands each packet the recorder makes to the network, GameManager.VoiceChat) and
// VoiceChatRecorder (push to talk: transmitting while its button is down). No audio device here:
// the microphone's samples are silence.
using System;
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
    // The local player's proxy: it sends what the recorder makes instead of playing samples.
    public bool isMine;
    public int packetsReceived;
    public int bytesReceived;

    void Start()
    {
        if (isMine) VoiceChatRecorder.Instance.NewSample += GameManager.thisInstance.VoiceChat;
    }

    void OnDestroy()
    {
        if (isMine && VoiceChatRecorder.Instance != null) VoiceChatRecorder.Instance.NewSample -= GameManager.thisInstance.VoiceChat;
    }

    public void OnNewSampleReceived(VoiceChatPacket packet)
    {
        packetsReceived++;
        bytesReceived += packet.Length;
        Debug.Log("voice packet " + packetsReceived + " from " + packet.NetworkId + " on " + name + ": " + packet.Length + " bytes, " + packet.SampleSize + " samples, " + packet.Frequency + " Hz");
    }
}

public class VoiceChatRecorder : MonoBehaviour
{
    public static VoiceChatRecorder Instance;
    public bool voiceButtonIsDown;
    public int frequency = 16000;
    public int sampleSize = 320;
    float samples;

    public event Action<VoiceChatPacket> NewSample;

    public bool IsTransmitting { get { return voiceButtonIsDown && enabled; } }

    void Awake()
    {
        Instance = this;
    }

    // While transmitting, the frame's time worth of samples goes out in packets of sampleSize
    // 16-bit samples of silence.
    void Update()
    {
        if (!IsTransmitting) return;
        samples += Time.deltaTime * frequency;
        for (; samples >= sampleSize; samples -= sampleSize)
        {
            VoiceChatPacket packet = new VoiceChatPacket();
            packet.Compression = VoiceChatCompression.Raw;
            packet.Data = new byte[sampleSize * 2];
            packet.Length = packet.Data.Length;
            packet.SampleSize = sampleSize;
            packet.Frequency = frequency;
            if (NewSample != null) NewSample(packet);
        }
    }
}
