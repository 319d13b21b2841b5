/*
 * Runs a 24-hour clock and blends the camera background, ambient light, fog colour and global sky
 * intensity between four preset phases, or holds static values when cycleWeather is off. Start
 * seeds both ends of each blend and picks the camera to paint. FixedUpdate advances the clock at a
 * throttled rate and finds the phase the hour falls in. It then moves lerpCounter from that
 * phase's start values toward its targets.
 */
using UnityEngine;

public class DayAndNight : MonoBehaviour {
	[System.NonSerialized]
	public GameObject currentCamera;
	
	public Color bgStatic;
	
	public Color fogStatic;
	
	public bool cycleWeather;
	
	public Color bgTo0Night;
	
	public Color fogTo0Night;
	
	public Color bgTo6Neutral;
	
	public Color fogTo6Neutral;
	
	public Color bgTo12Day;
	
	public Color fogTo12Day;

	/// <summary>
	/// Hour in the range [0, 24); Start resets it to 12.01, which lies inside phase 2 (12 to 18).
	/// </summary>
	public float currentTime = 12.01f;
	
	public float clockManipulator = 1;
	
	/// <summary>
	/// Phases: 0 for hours 0 to 6, 1 for 6 to 12, 2 for 12 to 18, 3 for 18 to 24. Both start at 2,
	/// so the first run keeps the colours Start chose and does not restart the blend.
	/// </summary>
	[System.NonSerialized]
	public int previousDayPhase = 2;
	[System.NonSerialized]
	public int currentDayPhase = 2;
	
	private float startTime;
	
	/// <summary>
	/// Blend factor; Color.Lerp and Mathf.Lerp clamp it to [0, 1], so once it passes 1 the values
	/// rest on the phase targets.
	/// </summary>
	[System.NonSerialized]
	public float lerpCounter;
	
	[System.NonSerialized]
	public float rate;
	
	[System.NonSerialized]
	public Color previousBGColor;
	
	[System.NonSerialized]
	public Color currentBGColor;
	
	[System.NonSerialized]
	public Color previousFogColor;
	
	[System.NonSerialized]
	public Color currentFogColor;
	
	public float intensityStatic = 1;
	public float intensityTo0Night = 0.1f;
	public float intensityTo6Neutral = 0.25f;
	public float intensityTo12Day = 1f;
	
	[System.NonSerialized]
	public float previousTargetIntensity = 1f;
	
	[System.NonSerialized]
	public float currentTargetIntensity = 0.5f;
	
	private float updateFrequency = 2; // Multiplied By Seconds To Check Property Updates; 1 = 1 Second | 0.5 = 0.5 Seconds
	/// <summary>
	/// Seconds between runs, set in Start to 1 / updateFrequency; with updateFrequency 2 that is
	/// 0.5 s.
	/// </summary>
	private float updateFrequencyDivided;
	
	private float lastTime = -1f;

	public void UpdateCameraReference() {
		currentCamera = VehicleManager.currentFPSCamera;
	}

	private void FixedUpdate () {
		if (cycleWeather && Time.time > lastTime + updateFrequencyDivided) {
			lastTime = Time.time;
			// Each throttled run adds one physics step's deltaTime times clockManipulator, not the
			// time elapsed since the previous run.
			currentTime += Time.deltaTime * clockManipulator;
			if (currentTime >= 24) {
				currentTime -= 24;
			}
			
			// Bounds are strict, so at exactly 0, 6, 12 or 18 no branch matches and the phase
			// stays. A branch also skips while already in its phase, so presets are copied only on
			// a change.
			if (currentDayPhase != 0 && (currentTime > 0 && currentTime < 6)) {
				previousBGColor = bgTo0Night;
				currentBGColor = bgTo6Neutral;
				previousFogColor = fogTo0Night;
				currentFogColor = fogTo6Neutral;
				previousTargetIntensity = intensityTo0Night;
				currentTargetIntensity = intensityTo6Neutral;
				currentDayPhase = 0;
			} else if (currentDayPhase != 1 && (currentTime > 6 && currentTime < 12)) {
				previousBGColor = bgTo6Neutral;
				currentBGColor = bgTo12Day;
				previousFogColor = fogTo6Neutral;
				currentFogColor = fogTo12Day;
				previousTargetIntensity = intensityTo6Neutral;
				currentTargetIntensity = intensityTo12Day;
				currentDayPhase = 1;
			} else if (currentDayPhase != 2 && (currentTime > 12 && currentTime < 18)) {
				previousBGColor = bgTo12Day;
				currentBGColor = bgTo6Neutral;
				previousFogColor = fogTo12Day;
				currentFogColor = fogTo6Neutral;
				previousTargetIntensity = intensityTo12Day;
				currentTargetIntensity = intensityTo6Neutral;
				currentDayPhase = 2;
			} else if (currentDayPhase != 3 && (currentTime > 18 && currentTime < 24)) {
				previousBGColor = bgTo6Neutral;
				currentBGColor = bgTo0Night;
				previousFogColor = fogTo6Neutral;
				currentFogColor = fogTo0Night;
				previousTargetIntensity = intensityTo6Neutral;
				currentTargetIntensity = intensityTo0Night;
				currentDayPhase = 3;
			}
		
			if (previousDayPhase != currentDayPhase) {
				previousDayPhase = currentDayPhase;
				lerpCounter = 0;
			}
			// rate equals clockManipulator / 6. With clockManipulator 1, lerpCounter grows by one
			// sixth of each deltaTime; with 0, rate is 0 and the blend stops.
			rate = 1f / (6f / clockManipulator);
			lerpCounter += Time.deltaTime * rate;
		
			currentCamera.camera.backgroundColor = Color.Lerp(previousBGColor, currentBGColor, lerpCounter);
			RenderSettings.ambientLight = Color.Lerp(previousBGColor, currentBGColor, lerpCounter);
		
			if (GameManager.allowEffectFog) {
				RenderSettings.fogColor = Color.Lerp(previousFogColor, currentFogColor, lerpCounter);
			}
		
			if (mset.SkyManager.Get().GlobalSky != null) {
				mset.SkyManager.Get().GlobalSky.MasterIntensity = Mathf.Lerp(previousTargetIntensity, currentTargetIntensity, lerpCounter);
				mset.SkyManager.Get().GlobalSky.Apply();
			}
		}
	}

	private void Start ()
	{
		updateFrequencyDivided = 1f / updateFrequency;
		
		startTime = Time.time;
		currentTime = 12.01f;
		
		if (cycleWeather) {
			previousBGColor = bgTo12Day;
			currentBGColor = bgTo6Neutral;
			previousFogColor = fogTo12Day;
			currentFogColor = fogTo6Neutral;
			
			previousTargetIntensity = intensityTo12Day;
			currentTargetIntensity = intensityTo6Neutral;
		} else {
			previousBGColor = bgStatic;
			currentBGColor = bgStatic;
			previousFogColor = fogStatic;
			currentFogColor = fogStatic;
			
			previousTargetIntensity = intensityStatic;
			currentTargetIntensity = intensityStatic;
		}
		
		RenderSettings.ambientLight = previousFogColor;
		
		if (GameManager.allowEffectFog) {
			RenderSettings.fogColor = previousFogColor;
		}
		
		if (mset.SkyManager.Get().GlobalSky != null) {
			// Intensity starts at the phase's (or the static) target intensity.
			mset.SkyManager.Get().GlobalSky.MasterIntensity = previousTargetIntensity;
			mset.SkyManager.Get().GlobalSky.Apply();
		}
		
		// With a vehicle manager present, the camera is followed through UpdateCameraSelectedEvent
		// so later switches repaint the new camera; otherwise the main camera is taken once.
		if (VehicleManager.thisInstance != null) {
			VehicleManager.updateCameraClearFlags = CameraClearFlags.SolidColor;
			VehicleManager.UpdateCameraSelectedEvent += UpdateCameraReference;
			UpdateCameraReference();
		} else {
			currentCamera = Camera.main.gameObject;
		}
		
		currentCamera.camera.backgroundColor = previousBGColor;
		if (VehicleManager.thisInstance != null) {
			VehicleManager.thisInstance.SetCameraBGColor(previousBGColor);
		}
	}

	private void OnDestroy ()
	{
		VehicleManager.UpdateCameraSelectedEvent -= UpdateCameraReference;
	}
}
