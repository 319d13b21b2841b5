/*
 * Holds the game's graphics options as static selections, each an index into a label array shown
 * to the player and, for most options, a parallel array of engine values. Assigning a selection
 * property applies it. The lighting, draw-distance and building-visibility setters only broadcast
 * the new value through static events to subscribers. The anti-aliasing, shader, texture,
 * frame-rate and resolution setters write straight to Unity's quality, shader, time and screen
 * settings. Awake fills the resolution tables from the current screen size, and Start then lowers
 * the resolution on one- and two-core machines with wide screens.
 */
using UnityEngine;

public class QualityManager : MonoBehaviour 
{
	/// <summary>
	/// Set to the most recently awakened component; the option properties themselves are static and
	/// do not use it.
	/// </summary>
	public static QualityManager instance;


	/// <summary>
	/// The selected index is kept in _lightingQualitySelectedID with no engine values attached, so
	/// subscribers decide what each index means.
	/// </summary>
	public static string[] lightingQuality = new string[] { "VERY LOW", "LOW", "MEDIUM", "HIGH", "VERY HIGH", "ULTRA" };
	static int _lightingQualitySelectedID = 0;
	public delegate void EventHandlerInt(int e);
	public static event EventHandlerInt UpdateLightQualityEvent;


	public static string[] cameraDrawDistance = new string[] { "VERY LOW", "LOW", "MEDIUM", "HIGH", "VERY HIGH", "ULTRA" };
	static int _cameraDrawDistanceSelectedID = 0;
	public static event EventHandlerInt UpdateCameraDrawDistanceEvent;


	static bool _allowBuildingVisibility = false;
	public delegate void EventHandlerBool(bool e);
	public static event EventHandlerBool UpdateBuildingVisibilityEvent;
	

	static bool _allowAntiAlias = false;


	public static string[] shaderQuality = new string[] { "LOW - Ambient Lit", "MEDIUM - IBL Lights", "HIGH - IBL Reflections", "VERY HIGH - IBL Details", "ULTRA - IBL Blending" };
	/// <summary>
	/// Parallel to shaderQuality: each entry is the Shader.globalMaximumLOD used for that label, so
	/// index 4 allows subshaders up to LOD 450.
	/// </summary>
	public static int[] shaderQualityValues = new int[] { 150, 200, 250, 300, 450 };
	static int _shaderQualitySelectedID = 4;


	public static string[] textureQuality = new string[] { "VERY LOW", "LOW", "MEDIUM", "HIGH" };
	/// <summary>
	/// Values are QualitySettings.masterTextureLimit, the number of top mip levels dropped: VERY
	/// LOW (3) uses one-eighth resolution textures and HIGH (0) uses full resolution.
	/// </summary>
	public static int[] textureQualityValues = new int[] { 3, 2, 1, 0 };
	static int _textureQualitySelectedID = 3;


	public static string[] frameRate = new string[] { "20 FPS", "30 FPS", "60 FPS", "UNLIMITED" };
	public static int[] frameRateValues = new int[] { 20, 30, 60, -1 };
	/// <summary>
	/// Fixed physics step matched to each frame cap, e.g. 20 FPS gives 1/20 = 0.05 s; the unlimited
	/// entry keeps 0.02 s.
	/// </summary>
	public static float[] fixedDeltaTimeValues = new float[] { 0.05f, 0.033333f, 0.02f, 0.02f };
	static int _frameRateSelectedID = 3;


	public static string[] resolutionLabels = new string[] { "1/4", "1/2", "3/4", "Full" };
	/// <summary>
	/// Placeholder sizes until Awake overwrites every entry with fractions of the real screen size.
	/// </summary>
	public static int[] resolutionWidthValues = new int[] { 1280, 1280, 1280, 1280 };
	public static int[] resolutionHeightValues = new int[] { 720, 720, 720, 720 };
	static int _resolutionSelectedID = 3;


	void Awake()
	{
		instance = this;

		// The casts truncate, so on a screen 1366 pixels wide the quarter entry becomes 341.
		resolutionWidthValues[0] = (int)(Screen.width * .25f);
		resolutionWidthValues[1] = (int)(Screen.width * .5f);
		resolutionWidthValues[2] = (int)(Screen.width * .75f);
		resolutionWidthValues[3] = Screen.width;

		resolutionHeightValues[0] = (int)(Screen.height * .25f);
		resolutionHeightValues[1] = (int)(Screen.height * .5f);
		resolutionHeightValues[2] = (int)(Screen.height * .75f);
		resolutionHeightValues[3] = Screen.height;

		resolutionLabels[0] = resolutionWidthValues[0].ToString() + " x " + resolutionHeightValues[0].ToString();
		resolutionLabels[1] = resolutionWidthValues[1].ToString() + " x " + resolutionHeightValues[1].ToString();
		resolutionLabels[2] = resolutionWidthValues[2].ToString() + " x " + resolutionHeightValues[2].ToString();
		// The full-size label reads the screen directly and marks it as the maximum.
		resolutionLabels[3] = Screen.width.ToString() + " x " + Screen.height.ToString() + " (Max)";
	}


	void Start()
	{
		// Only one- and two-core machines at least 1920 pixels wide switch to the half-size entry,
		// e.g. 1920x1080 becomes 960x540. Because the stored index starts at 3, the setter sees a
		// change and calls Screen.SetResolution.
		if (SystemInfo.processorCount == 1)
		{
			if (Screen.width >= 1920)
				resolutionSelectedID = 1;
		}
		else if (SystemInfo.processorCount == 2)
		{
			if (Screen.width >= 1920)
				resolutionSelectedID = 1;
		}
	}


	public static int lightingQualitySelectedID
	{
		get
		{ 
			return _lightingQualitySelectedID; 
		}
		set
		{
			_lightingQualitySelectedID = value;

			// Fires on every assignment, even when the value is unchanged, with no range check;
			// the null check skips the call when nothing is subscribed.
			if (UpdateLightQualityEvent != null)
			   UpdateLightQualityEvent(value);
		}
	}


	public static int cameraDrawDistanceSelectedID
	{
		get
		{
			return _cameraDrawDistanceSelectedID;
		}
		set
		{
			_cameraDrawDistanceSelectedID = value;

			if (UpdateCameraDrawDistanceEvent != null)
			   UpdateCameraDrawDistanceEvent(value);
		}
	}


	public static bool allowBuildingVisibility
	{
		get
		{
			return _allowBuildingVisibility;
		}
		set
		{
			_allowBuildingVisibility = value;

			if (UpdateBuildingVisibilityEvent != null)
			   UpdateBuildingVisibilityEvent(value);
		}
	}


	public static bool allowAntiAlias
	{
		get
		{
			return _allowAntiAlias;
		}
		set
		{
			_allowAntiAlias = value;

			// 8 requests eight-sample multisampling; 0 turns it off.
			if (value)
				QualitySettings.antiAliasing = 8;
			else
				QualitySettings.antiAliasing = 0;
		}
	}


	public static int shaderQualitySelectedID
	{
		get
		{
			return _shaderQualitySelectedID;
		}
		set
		{
			// Out-of-range indices wrap so UI arrows can step past either end: -1 selects the last
			// entry and 5 selects entry 0.
			if (value < 0)
				value = shaderQuality.Length - 1;
			else if (value > shaderQuality.Length - 1)
				value = 0;

			// The engine setting is only written when the index actually changes.
			if (_shaderQualitySelectedID != value)
			{
				_shaderQualitySelectedID = value;
				Shader.globalMaximumLOD = shaderQualityValues[value];
			}
			else
				_shaderQualitySelectedID = value;
		}
	}


	public static int textureQualitySelectedID
	{
		get
		{
			return _textureQualitySelectedID;
		}
		set
		{
			if (value < 0)
				value = textureQuality.Length - 1;
			else if (value > textureQuality.Length - 1)
				value = 0;

			if (_textureQualitySelectedID != value)
			{
				_textureQualitySelectedID = value;

				// Skips the write when the limit already matches, and always skips it when the
				// graphics device vendor equals the listed string.
				if ((QualitySettings.masterTextureLimit != textureQualityValues[value]) && (SystemInfo.graphicsDeviceVendor != "Imagination Technologies"))
					QualitySettings.masterTextureLimit = textureQualityValues[value];
			}
			else
				_textureQualitySelectedID = value;
		}
	}


	public static int frameRateSelectedID
	{
		get
		{
			return _frameRateSelectedID;
		}
		set
		{
			if (value < 0)
				value = frameRate.Length - 1;
			else if (value > frameRate.Length - 1)
				value = 0;

			if (_frameRateSelectedID != value)
			{
				_frameRateSelectedID = value;
				// -1 is Unity's value for the platform default rate, used here for the UNLIMITED
				// label.
				Application.targetFrameRate = frameRateValues[value];
				Time.fixedDeltaTime = fixedDeltaTimeValues[value];
			}
			else
				_frameRateSelectedID = value;
		}
	}


	public static int resolutionSelectedID
	{
		get
		{
			return _resolutionSelectedID;
		}
		set
		{
			if (value < 0)
				value = resolutionWidthValues.Length - 1;
			else if (value > resolutionWidthValues.Length - 1)
				value = 0;

			if (_resolutionSelectedID != value)
			{
				_resolutionSelectedID = value;
				// The last argument requests fullscreen.
				Screen.SetResolution(resolutionWidthValues[value], resolutionHeightValues[value], true);
			}
			else
				_resolutionSelectedID = value;
		}
	}
}
