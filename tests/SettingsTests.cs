using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The settings: start-up presets, the settings screens and the engine settings they drive, and the
// in-scene behaviours that follow them, through the start's scene and the console.
public class SettingsTests : Harness
{
	public SettingsTests() : base(false)
	{
		FreshQualityManager();
		// The settings the screens flip, as a started game has them.
		GameManager.invertLook = GameManager.autoLeveling = GameManager.allowMusic = GameManager.allowEffectParticles = false;
		GameManager.allowEffectFog = GameManager.allowVoiceChat = true;
		GameManager.musicVolume = GameManager.soundVolume = 0.5f;
		GameManager.voiceVolume = 1f;
		GameManager.joinedroom = GameManager.joinedVoiceRoom = false;
		GameSoundManager.isInPlayMode = false;
		VoiceChatRecorder.Instance = null;
	}

	public new void Dispose()
	{
		Scene.buildTarget = GameManager.BuildTargetTypes.UnityEditor;
		base.Dispose();
	}

	// QualityManager's selections are statics that change the engine only when they change: each
	// start begins from them as a new process has them.
	static void FreshQualityManager()
	{
		foreach (Tuple<string, object> f in new[] { Tuple.Create("_shaderQualitySelectedID", (object)4), Tuple.Create("_textureQualitySelectedID", (object)3),
			Tuple.Create("_frameRateSelectedID", (object)3), Tuple.Create("_resolutionSelectedID", (object)3), Tuple.Create("_cameraDrawDistanceSelectedID", (object)0),
			Tuple.Create("_lightingQualitySelectedID", (object)0), Tuple.Create("_allowAntiAlias", (object)false), Tuple.Create("_allowBuildingVisibility", (object)false) })
			typeof(QualityManager).GetField(f.Item1, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, f.Item2);
	}

	static void Start(int cores)
	{
		SystemInfo.processorCount = cores;
		Scene.Build();
		// Until the start registers its map scenes (Scene.Map.cs): a map scene with what joining reads.
		Engine.RegisterScene("MainAssets", () => { });
		Engine.RegisterScene("ZombieInfestedMountains", () => new GameObject("ScenePackageManager").AddComponent<ScenePackageManager>());
		Engine.Frames(2);
	}

	// Logged in as a guest, in a game room of the start's map (CREATE SERVER, NEXT, CREATE NOW):
	// the Deploy screen.
	static void InRoom()
	{
		Cmd("click Play as Guest");
		Shows("CREATE SERVER");
		Cmd("click CREATE SERVER");
		Cmd("click NEXT");
		Cmd("click CREATE NOW");
		Shows("GRAPHICS OPTIONS");
	}

	// The number of a row's control: a toggle or "<" drawn before the row's label, a slider or ">"
	// after it.
	static string At(string label, string control)
	{
		string[] lines = Screen().Split('\n');
		int from = Array.FindIndex(lines, l => l.Contains("\"" + label + "\""));
		Assert.True(from >= 0, label + " not shown\n" + Screen());
		string match = control == "Toggle" || control == "Slider" ? " " + control + " " : "\"" + control + "\"";
		var near = control == "<" || control == "Toggle" ? lines.Take(from).Reverse() : lines.Skip(from);
		return near.First(l => l.Contains(match)).Trim().Split(' ')[0];
	}

	[Fact]
	public void StartUpPresetsFollowTheProcessorCount()
	{
		// cores: quality level, shader LOD, texture limit, frame rate, fixed step, view distance, half resolution
		foreach (object[] tier in new[]
		{
			new object[] { 1, 0, 250, 3, 20, 0.05f, 0, true },
			new object[] { 2, 2, 250, 2, 30, 0.033333f, 0, true },
			new object[] { 4, 3, 300, 0, -1, 0.02f, 1, false },
			new object[] { 8, 4, 300, 0, -1, 0.02f, 3, false },
		})
		{
			Engine.Reset();
			FreshQualityManager();
			UnityEngine.Screen.width = 1920;
			UnityEngine.Screen.height = 1080;
			Start((int)tier[0]);

			Assert.Equal(tier[1], QualitySettings.GetQualityLevel());
			Assert.Equal(tier[1], GameManager.cachedGameQuality);
			Assert.Equal(tier[2], Shader.globalMaximumLOD);
			Assert.Equal(tier[3], QualitySettings.masterTextureLimit);
			Assert.Equal(tier[4], Application.targetFrameRate);
			Assert.Equal(tier[5], Time.fixedDeltaTime);
			Assert.Equal(tier[6], QualityManager.cameraDrawDistanceSelectedID);
			Assert.Equal("1920 x 1080 (Max)", QualityManager.resolutionLabels[3]);
			Assert.Equal(tier[7], Engine.Log.Contains("Screen.SetResolution 960x540 full screen (the screen stays 1920x1080)"));
		}
	}

	[Fact]
	public void LoginScreenShaderTextureAndScaleMenu()
	{
		Start(2);
		float scale = GUI.matrix.scale.x;

		Cmd("click " + At("SHADER QUALITY", ">"));
		Assert.Equal(300, Shader.globalMaximumLOD);
		Assert.Contains("VERY HIGH - IBL Details", Screen());
		Cmd("click " + At("SHADER QUALITY", ">"));
		Cmd("click " + At("SHADER QUALITY", ">"));
		Assert.Equal(150, Shader.globalMaximumLOD);
		Assert.Contains("LOW - Ambient Lit", Screen());

		Cmd("click " + At("TEXTURE QUALITY", "<"));
		Assert.Equal(3, QualitySettings.masterTextureLimit);
		Cmd("click " + At("TEXTURE QUALITY", "<"));
		Assert.Equal(0, QualitySettings.masterTextureLimit);
		Assert.Contains("\"HIGH\"", Screen());

		Cmd("slide " + At("Scale Menu", "Slider") + " 7");
		Assert.Equal(scale + 0.7f, GUI.matrix.scale.x, 3);
	}

	[Fact]
	public void OptionsScreenDrivesTheEngineSettings()
	{
		Start(2);
		InRoom();
		Cmd("click GRAPHICS OPTIONS");

		Cmd("click " + At("Shader Quality", ">"));
		Assert.Equal(300, Shader.globalMaximumLOD);
		Cmd("click " + At("Texture Quality", "<"));
		Assert.Equal(3, QualitySettings.masterTextureLimit);
		Cmd("click " + At("Frame Rate", "<"));
		Assert.Equal(20, Application.targetFrameRate);
		Assert.Equal(0.05f, Time.fixedDeltaTime);
		Assert.Contains("\"20 FPS\"", Screen());
		Cmd("click " + At("View Distance", "<"));
		Assert.Equal(5, QualityManager.cameraDrawDistanceSelectedID);
		Assert.Contains("\"ULTRA\"", Screen());
		Cmd("click " + At("8x MSAA", "Toggle"));
		Assert.Equal(8, QualitySettings.antiAliasing);
		Cmd("click " + At("8x MSAA", "Toggle"));
		Assert.Equal(0, QualitySettings.antiAliasing);

		Cmd("click " + At("Fog", "Toggle"));
		Assert.False(GameManager.allowEffectFog);
		Cmd("click " + At("Particle", "Toggle"));
		Assert.True(GameManager.allowEffectParticles);
		bool fill = GameManager.allowHealthIndicator, blood = GameManager.allowBloodEffects;
		Cmd("click " + At("Injured Health", "Toggle"));
		Assert.Equal(!fill, GameManager.allowHealthIndicator);
		Cmd("click " + At("Blood", "Toggle"));
		Assert.Equal(!blood, GameManager.allowBloodEffects);

		// MainMenu's GRAPHICS opens the same screen.
		Cmd("click MENU");
		Cmd("click GRAPHICS");
		Assert.Contains("\"20 FPS\"", Screen());
	}

	[Fact]
	public void ControlsScreenSetsLookAndLayout()
	{
		Start(2);
		InRoom();
		Cmd("click MENU");
		Cmd("click CONTROLS");
		float scale = GUI.matrix.scale.x;

		Cmd("click " + At("Invert", "Toggle"));
		Assert.True(MouseLook.invertMouse);
		Cmd("click " + At("Auto", "Toggle"));
		Assert.True(GameManager.autoLeveling);
		Cmd("slide " + At("Look Sensitivity", "Slider") + " 20");
		Cmd("slide " + At("Zoom Sensitivity", "Slider") + " 5");
		Cmd("slide " + At("Scale Menu", "Slider") + " 7");
		Cmd("slide " + At("Scale Controls", "Slider") + " 10");
		Cmd("slide " + At("Vertical Controls Position", "Slider") + " 500");
		Cmd("slide " + At("Left Controls Spacing", "Slider") + " 100");
		Cmd("slide " + At("Right Controls Spacing", "Slider") + " 200");
		Assert.Equal(new[] { 20f, 5f, 10f, 500f, 100f, 200f }, new[] { GameManagerMenu.optionSensitivityMultiplier, GameManagerMenu.optionZoomSensitivityMultiplier,
			GameManagerMenu.guiScaleOffset, GameManagerMenu.guiYOffset, GameManagerMenu.guiXOffsetLeftSide, GameManagerMenu.guiXOffsetRightSide });
		Assert.Equal(scale + 0.7f, GUI.matrix.scale.x, 3);
	}

	[Fact]
	public void AudioScreenStartsAndStopsTheSongAndSetsVolumes()
	{
		Start(2);
		InRoom();
		Cmd("click MENU");
		Cmd("click AUDIO");
		AudioSource music = GameObject.Find("GameSoundManager").GetComponent<AudioSource>();

		Cmd("slide " + At("Music Volume", "Slider") + " 0.2");
		Cmd("click " + At("Music", "Toggle"));
		Assert.True(music.isPlaying);
		Assert.Equal("ScaryNight", music.lastPlayed);
		Assert.Equal(0.2f, music.lastVolumeScale);
		Cmd("click " + At("Music", "Toggle"));
		Assert.False(music.isPlaying);
		Cmd("slide " + At("Effects Volume", "Slider") + " 0.9");
		Cmd("slide " + At("Voice Volume", "Slider") + " 0.3");
		Assert.Equal(new[] { 0.2f, 0.9f, 0.3f }, new[] { GameManager.musicVolume, GameManager.soundVolume, GameManager.voiceVolume });
		Assert.DoesNotContain("Voice Chat", Screen());

		// In a voice room the screen also turns voice chat off: push to talk then sends nothing.
		Cmd("click VOICE CHAT");
		Shows("CREATE SERVER");
		Cmd("click CREATE SERVER");
		Cmd("click CREATE NOW");
		Shows("GROUP 1 ( 1 / 8 )");
		Cmd("click MENU");
		Cmd("click AUDIO");
		Cmd("click " + At("Voice Chat", "Toggle"));
		Assert.False(GameManager.allowVoiceChat);
		Cmd("click VOICE CHAT");
		Cmd("click PUSH TO TALK");
		Assert.False(VoiceChatRecorder.Instance.voiceButtonIsDown);
		Assert.Contains("\"PUSH TO TALK\"", Screen());
	}

	[Theory]
	[InlineData(GameManager.BuildTargetTypes.AndroidGooglePlay, "futureGoogle", "futureGoogle")]
	[InlineData(GameManager.BuildTargetTypes.Standalone, "updateLink", "premiumVersionLink")]
	[InlineData(GameManager.BuildTargetTypes.UnityEditor, null, null)]
	public void MainMenuCloseAndUpdateLinksFollowTheBuildTarget(GameManager.BuildTargetTypes target, string update, string premium)
	{
		Scene.buildTarget = target;
		Start(2);
		InRoom();
		Cmd("click MENU");
		if (update == null)
		{
			Assert.DoesNotContain("UPDATES", Screen());
			Assert.DoesNotContain("DISCONNECT AND CLOSE", Screen());
			return;
		}
		Cmd("click CHECK FOR UPDATES");
		Cmd("click CHECK FOR PREMIUM UPDATES");
		Assert.Equal(new[] { "Application.OpenURL: https://example.com/" + update, "Application.OpenURL: https://example.com/" + premium },
			Engine.Log.Where(l => l.StartsWith("Application.OpenURL")));
		Cmd("click DISCONNECT AND CLOSE THE GAME");
		Assert.Contains("Application.Quit", Engine.Log);
	}

	[Fact]
	public void PremiumGateStaysInForce()
	{
		// A free build: the inspector's thisVersionIsPremium off.
		Scene.Build();
		GameObject.Find("PlayerIOSettings").GetComponent<GameManager>().thisVersionIsPremium = false;
		Engine.Frames(2);
		// Another player's map builder server on the premium map.
		Dictionary<string, string> data = new Dictionary<string, string> { { "MaxPlayers", "8" }, { "MapID", "Zombie Island" }, { "ServerName", "island" },
			{ "GameMode", "1" }, { "ServerCreator", "" }, { "CurrentPing", "" } };
		Run(done => Guest("Guest9").Multiplayer.CreateJoinRoom("3.1.2.3", "EditorV1009", true, data, null, c => done(c), e => done(e)));

		Cmd("click Play as Guest");
		Shows("CREATE SERVER");
		Cmd("sendmessage PlayerIOSettings ListEditorRooms");
		Shows("island");
		Cmd("click JOIN");
		Shows("UPGRADE");
		Cmd("click UPGRADE");
		Assert.Contains("Application.OpenURL: https://example.com/premiumVersionLink", Engine.Log);
		Cmd("click BACK");
		Shows("CREATE SERVER");

		// CREATE NOW on the premium map (no profile of MapManager carries it: the menu's selection
		// stands for one) leads to the same screen and creates no room.
		Cmd("click CREATE SERVER");
		Cmd("click NEXT");
		GameManagerMenu.thisInstance.selectedMapID = "Zombie Island";
		Cmd("click CREATE NOW");
		Shows("UPGRADE");
		Assert.DoesNotContain("ServerV1009", Server.Command("rooms"));
	}
}
