using System;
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
		Engine.Frames(2);
	}

	// The number of the control drawn with this text nearest the line holding label: before it
	// for "<" (a row's left arrow), else after it.
	static string At(string label, string text)
	{
		string[] lines = Screen().Split('\n');
		int from = Array.FindIndex(lines, l => l.Contains("\"" + label + "\""));
		Assert.True(from >= 0, label + " not shown\n" + Screen());
		var near = text == "<" ? lines.Take(from).Reverse() : lines.Skip(from);
		return near.First(l => l.Contains("\"" + text + "\"")).Trim().Split(' ')[0];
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

		Cmd("slide " + At("Scale Menu", "0 (0..15)") + " 7");
		Assert.Equal(scale + 0.7f, GUI.matrix.scale.x, 3);
	}
}
