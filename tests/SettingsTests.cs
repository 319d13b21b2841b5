using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The settings: start-up presets, the settings screens and the engine settings they drive, and the
// in-scene behaviours that follow them, through the start's scene and the console.
public class SettingsTests : Harness, IDisposable
{
	public SettingsTests() : base(false)
	{
	}

	public new void Dispose()
	{
		Scene.buildTarget = GameManager.BuildTargetTypes.UnityEditor;
		base.Dispose();
	}

	static void Start(int cores)
	{
		SystemInfo.processorCount = cores;
		Scene.Build();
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

	// From any in-room screen: DEPLOY, then DEPLOY NOW once the spawn timer allows it.
	static void Deploy()
	{
		Cmd("click DEPLOY");
		Shows("DEPLOY NOW");
		Cmd("click DEPLOY NOW");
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
			Fresh();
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

		Cmd("click " + At("Frame Rate", "<"));
		Assert.Equal(20, Application.targetFrameRate);
		Assert.Equal(0.05f, Time.fixedDeltaTime);
		Assert.Contains("\"20 FPS\"", Screen());
		Cmd("click " + At("8x MSAA", "Toggle"));
		Assert.Equal(8, QualitySettings.antiAliasing);
		Cmd("click " + At("8x MSAA", "Toggle"));
		Assert.Equal(0, QualitySettings.antiAliasing);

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

		// The soldier's camera pitches with MouseLook, which disables itself at Start: the controls
		// script that enables it is not in the checkout, so the test does.
		Deploy();
		Engine.Frames(1);
		Transform camera = GameObject.Find("SoldierFPSCamera").transform;
		camera.GetComponent<MouseLook>().enabled = true;
		Cmd("axis Mouse Y 1");
		Engine.Frames(3);
		Assert.True(camera.forward.y < 0, "inverted, moving the mouse up looks down");
		Cmd("key Tab");
		Cmd("click MENU");
		Cmd("click CONTROLS");
		Cmd("click " + At("Invert", "Toggle"));
		Cmd("click DEPLOY");
		Cmd("click RESUME");
		Engine.Frames(10);
		Assert.True(camera.forward.y > 0, "moving the mouse up looks up");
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
	[InlineData(GameManager.BuildTargetTypes.AndroidGooglePlay, "freeFutureGoogle", "futureGoogle")]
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
		// The start's build is the free one.
		Scene.Build();
		Engine.Frames(2);
		// Another player's map builder server on the premium map.
		Dictionary<string, string> data = new Dictionary<string, string> { { "MaxPlayers", "8" }, { "MapID", "Zombie Island" }, { "ServerName", "island" },
			{ "GameMode", "1" }, { "ServerCreator", "" }, { "CurrentPing", "" } };
		Run(done => Guest("Guest9").Multiplayer.CreateJoinRoom("3.1.2.3", "EditorV1009", true, data, null, c => done(c), e => done(e)));

		Cmd("click Play as Guest");
		Shows("Update to Server List was Successful");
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

	static T Find<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	[Fact]
	public void GraphicsSettingsReachTheMapsBehaviours()
	{
		Start(2);
		InRoom();
		Camera camera = Find<Camera>("InActiveFPSCamera");
		Assert.Equal(900f, camera.farClipPlane);
		Assert.True(RenderSettings.fog);
		Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
		Assert.Equal(Find<DayAndNight>("Environment").bgStatic, camera.backgroundColor);
		Assert.Equal(250f, Terrain.activeTerrain.treeDistance);
		Assert.False(Find<Light>("TreeLight").enabled);

		Cmd("click GRAPHICS OPTIONS");
		Cmd("click " + At("View Distance", ">"));
		Assert.Equal(4000f, camera.farClipPlane);
		Assert.Equal(80f, Find<SphereCollider>("TriggerInsideDetailObjects").radius);
		Cmd("click " + At("Fog", "Toggle"));
		Engine.Frames(2);
		Assert.False(RenderSettings.fog);

		// Settings no screen of the checkout offers: the real-lights and lighting quality values.
		GameManager.allowEffectAdvancedTextures = false;
		Cmd("wait 1.1");
		Assert.False(Find<Light>("Sun").enabled);
		GameManager.allowEffectAdvancedTextures = true;
		QualityManager.lightingQualitySelectedID = 1;
		Assert.Equal(Find<AmbLightQualityController>("Environment").ambColorAdvanced, RenderSettings.ambientLight);

		// DEPLOY NOW changes the camera: DayAndNight follows VehicleManager's event.
		Deploy();
		Assert.Same(GameObject.Find("SoldierFPSCamera"), Find<DayAndNight>("Environment").currentCamera);
		Assert.True(Find<MeshRenderer>("Clouds").sharedMaterial.mainTextureOffset.x > 0);
	}

	// Another player joins the game's room through the library.
	Peer Another()
	{
		string room = Server.Command("rooms").Split('\n').First(l => l.Contains(GameManager.yourPlayerID)).Split(' ')[0];
		Peer other = Join(Guest("Guest2"), "Guest2", room);
		Until(() => GameObject.Find("Guest2") != null, "no proxy");
		return other;
	}

	[Fact]
	public void BuildingsAndDistanceLodFollowTriggersAndQuality()
	{
		Start(1);
		InRoom();
		Renderer walls = Find<Renderer>("Walls"), furniture = Find<Renderer>("Furniture"), foliage = Find<Renderer>("Foliage");
		Collider house = Find<Collider>("House");
		Assert.False(walls.enabled);
		Assert.False(foliage.enabled);

		// The trigger spheres meeting the house, as the physics would tell them.
		GameObject.Find("TriggerVisibility").SendMessage("OnTriggerEnter", house);
		GameObject.Find("TriggerInsideDetailObjects").SendMessage("OnTriggerEnter", house);
		Assert.True(walls.enabled && Find<Renderer>("LODFull").enabled && furniture.enabled && Find<Collider>("FurnitureCollider").enabled);
		Assert.True(GameObject.Find("InsideProps").activeSelf);
		GameObject.Find("TriggerInsideDetailObjects").SendMessage("OnTriggerExit", house);
		Assert.False(furniture.enabled);

		// Foliage 100 units away shows from quality level 2 (45 + 60 per level), and another
		// player's near model within quality * 3 units.
		GameManager.cachedGameQuality = 2;
		Cmd("wait 1.1");
		Assert.True(foliage.enabled);
		Another();
		GameObject proxy = GameObject.Find("Guest2");
		proxy.transform.position = VehicleManager.currentFPSPlayer.transform.position + new Vector3(0, 0, 10);
		Cmd("wait 1.1");
		Assert.True(proxy.transform.Find("LOD1").gameObject.activeSelf && !proxy.transform.Find("LOD0").gameObject.activeSelf);
		proxy.transform.position = VehicleManager.currentFPSPlayer.transform.position + new Vector3(0, 0, 5);
		Cmd("wait 1.1");
		Assert.True(proxy.transform.Find("LOD0").gameObject.activeSelf && !proxy.transform.Find("LOD1").gameObject.activeSelf);

		// Dying hides the buildings again (VehicleManager raises QualityManager's event).
		Deploy();
		Cmd("key Tab");
		Cmd("click MENU");
		Cmd("click SUICIDE");
		Assert.False(walls.enabled);
	}

	[Fact]
	public void LabelsFaceThePlayerAndShowByDistance()
	{
		Start(2);
		InRoom();
		Cmd("wait 1.1");
		// Parked at the menu location: the outpost 300 ahead is 80 m past the safe distance (220).
		Assert.Equal("Safe Distance : 80 m", Find<TextMesh>("AlliedOutpost").text);
		Assert.Equal(Color.yellow, Find<Renderer>("AlliedOutpost").material.color);
		Assert.True(Find<Renderer>("ItemNameTag").enabled);
		// Each turns its back to the player (its text reads from there).
		foreach (string label in new[] { "AlliedOutpost", "CapturePointLabel", "ItemNameTag" })
			Assert.True(GameObject.Find(label).transform.forward.z > 0.99f, label);
		// The selection label shows only on map builder servers.
		GameObject.Find("SelectedObjectIcon").SendMessage("SetVisibility", true);
		Assert.False(Find<Renderer>("SelectedObjectIcon").enabled);

		// Another player's name tag (of the other team) shows near the camera, in the colour of its
		// kind.
		Another();
		Transform tag = GameObject.Find("Guest2").transform.Find("NameTag");
		Cmd("wait 1.1");
		Assert.False(tag.GetComponent<Renderer>().enabled);
		tag.parent.position = Camera.main.transform.position + new Vector3(0, 0, 5);
		Cmd("wait 1.1");
		Assert.True(tag.GetComponent<Renderer>().enabled);
		Assert.Equal(NetworkNameTagController.NameTagTypes.IsEnemyTarget, tag.GetComponent<NetworkNameTagController>().nameTagType);
		Assert.Equal(ColorsCustom.redBright, tag.GetComponent<Renderer>().material.color);
		// An enemy's tag shows within 15 units only.
		tag.parent.position = Camera.main.transform.position + new Vector3(0, 0, 20);
		Cmd("wait 1.1");
		Assert.False(tag.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void LevelHelpersAndWebPageReceivers()
	{
		Start(2);
		InRoom();
		// StaticBatcher hands the Building and Terrain objects, with their children, to the batcher.
		Assert.Contains(Engine.Log, l => l.StartsWith("StaticBatchingUtility.Combine: House, Walls, ") && l.EndsWith("Terrain, TreeLight under Environment"));
		VertexColoring rock = Find<VertexColoring>("Rock");
		Assert.Equal(new Color32[] { rock.selfColor, rock.selfColor, rock.selfColor, rock.selfColor }, Find<MeshFilter>("Rock").mesh.colors32);
		HouseCustomizer house = Find<HouseCustomizer>("House");
		Assert.Equal(house.wallColor, Find<MeshFilter>("Walls").mesh.colors32[0]);
		house.wallColor = new Color32();
		Cmd("sendmessage House RandomizeAllColors");
		Assert.Contains(house.wallColor, house.wallColors);

		// The spawn group hands its child to the scene and goes; the crate stops at its first hit.
		Assert.Null(GameObject.Find("SpawnGroup"));
		Assert.Null(GameObject.Find("SpawnedProp").transform.parent);
		GameObject.Find("Crate").SendMessage("OnCollisionEnter", new Collision());
		Engine.Frames(1);
		Assert.Null(Find<Rigidbody>("Crate"));
		Assert.Null(Find<Collider>("Crate"));
		Cmd("sendmessage Sunshine LoadPrefab");
		Assert.Equal("SunshineRays(Clone)", GameObject.Find("Sunshine").transform.GetChild(0).name);
		Cmd("sendmessage Sunshine LoadPrefab");
		Assert.Equal(0, GameObject.Find("Sunshine").transform.childCount);
		GridBlock grid = Find<GridBlock>("GridBlock");
		Cmd("sendmessage GridBlock SetGridBlockTypeByString Grass");
		Assert.True(grid.items[1].activeSelf && !grid.items[0].activeSelf);
		Assert.Single(CommonTextureDatabase._textures);
		// The package of the game mode (map 10 plays SurvivalMMO) stays, the others go.
		Assert.NotNull(GameObject.Find("MMOPackage"));
		Assert.Null(GameObject.Find("TDMPackage"));
		Assert.NotNull(GameObject.Find("Debris"));
		Cmd("wait 15");
		Assert.Null(GameObject.Find("Debris"));

		// What a web page sends to GUIDisplay.
		Cmd("sendmessage GUIDisplay SetUsername bob");
		Cmd("sendmessage GUIDisplay SetVirtualBalance 12.7");
		Cmd("sendmessage GUIDisplay SetPremiumBalance 3");
		Cmd("sendmessage GUIDisplay SetXP 40");
		Cmd("sendmessage GUIDisplay SetLevel 2");
		Assert.Equal("bob 12 3 40 2", string.Join(" ", GameManager.username, GameManager.userVirtualBalance, GameManager.userPremiumBalance, GameManager.yourXP, GameManager.yourLevel));
		Cmd("sendmessage GUIDisplay ShowGUI");
		Assert.Equal("guiDisplaySkin", GUI.skin.name);
		Cmd("sendmessage GUIDisplay HideGUI");
		Assert.NotEqual("guiDisplaySkin", GUI.skin.name);
	}
}
