/*
 * Drives a character's looping animations from movement and shooting flags. The setter methods
 * only change flags. AnimationUpdate, called directly or through StopMoving, combines shooting
 * with walking, running or idle to pick one of six clips, records its name, and crossfades it on
 * the LOD object that QuickLODController2 reports as current. Update reads the recorded name to
 * send OnFootStrike messages at a step rate that is faster when running.
 */
using UnityEngine;

public class AnimationC : MonoBehaviour {
	[System.NonSerialized]
	public GameManager.PlayerStateTypes currentAnimationState;

	public enum ShootingAnimationTypes {
		None,
		Shooting
	}
	[System.NonSerialized]
	public static ShootingAnimationTypes currentShootingAnimation = ShootingAnimationTypes.None;
	[System.NonSerialized]
	public bool shootingState;
	[System.NonSerialized]
	public bool runningState;
	[System.NonSerialized]
	public bool walkingState;
	[System.NonSerialized]
	public bool idleMovementState;
	[System.NonSerialized]
	public string currentAnimationPlaying = "Idle";
	[System.NonSerialized]
	public bool animationUpdateNeeded;

	public QuickLODController2 quickLODController2;

	public GameObject lod0;
	public GameObject lod1;

	/// <summary>
	/// Steps per second while walking; running multiplies this by 1.2.
	/// </summary>
	private float soundFrequency = 2.9f;

	// Timing vars
	private float lastSoundTime = -1;


	void Start () {

		// Both LOD objects get all six clips set to loop, so whichever LOD is current repeats the
		// crossfaded clip.
		lod0.animation["Idle"].wrapMode = WrapMode.Loop;
		lod0.animation["StandingFire"].wrapMode = WrapMode.Loop;
		lod0.animation["Walk"].wrapMode = WrapMode.Loop;
		lod0.animation["WalkFire"].wrapMode = WrapMode.Loop;
		lod0.animation["Run"].wrapMode = WrapMode.Loop;
		lod0.animation["RunFire"].wrapMode = WrapMode.Loop;

		lod1.animation["Idle"].wrapMode = WrapMode.Loop;
		lod1.animation["StandingFire"].wrapMode = WrapMode.Loop;
		lod1.animation["Walk"].wrapMode = WrapMode.Loop;
		lod1.animation["WalkFire"].wrapMode = WrapMode.Loop;
		lod1.animation["Run"].wrapMode = WrapMode.Loop;
		lod1.animation["RunFire"].wrapMode = WrapMode.Loop;

	}

	/// <summary>
	/// Only 1 turns shooting on; any other value turns it off.
	/// </summary>
	public void SetShootingState(int passedState) {
		shootingState = false;
		if(passedState == 1)
			shootingState = true;
	}

	/// <summary>
	/// These setters change flags without playing anything; AnimationUpdate must run afterwards for
	/// the clip to change.
	/// </summary>
	public void SetWalkingState(){
		walkingState = true;
		runningState = false;
		idleMovementState = false;
	}

	public void SetRunningState(){
		walkingState = false;
		runningState = true;
		idleMovementState = false;
	}

	public void SetIdleMovementState(){
		walkingState = false;
		runningState = false;
		idleMovementState = true;
	}

	public void StopMoving() {
		walkingState = false;
		runningState = false;
		idleMovementState = true;
		AnimationUpdate();
	}

	public void EmptySetting(){
	}


	/// <summary>
	/// If no movement flag is set, as before any setter has run, nothing is chosen and the current
	/// clip keeps playing.
	/// </summary>
	public void AnimationUpdate() {
		if(shootingState)
		{
			if (walkingState){
				currentAnimationPlaying = "WalkFire";

				// When no LOD object is current, the clip name is still recorded, so footsteps
				// continue without a visible crossfade.
				if (quickLODController2.currentLodGameObject != null)
					quickLODController2.currentLodGameObject.animation.CrossFade("WalkFire");
			} else if (runningState){
				currentAnimationPlaying = "RunFire";

				if (quickLODController2.currentLodGameObject != null)
					quickLODController2.currentLodGameObject.animation.CrossFade("RunFire");
			} else if (idleMovementState){
				currentAnimationPlaying = "StandingFire";

				if (quickLODController2.currentLodGameObject != null)
					quickLODController2.currentLodGameObject.animation.CrossFade("StandingFire");
			}
		} else {
			if (walkingState){
				currentAnimationPlaying = "Walk";

				if (quickLODController2.currentLodGameObject != null)
					quickLODController2.currentLodGameObject.animation.CrossFade("Walk");
			} else if (runningState){
				currentAnimationPlaying = "Run";

				if (quickLODController2.currentLodGameObject != null)
					quickLODController2.currentLodGameObject.animation.CrossFade("Run");
			} else if (idleMovementState){
				currentAnimationPlaying = "Idle";

				if (quickLODController2.currentLodGameObject != null)
					quickLODController2.currentLodGameObject.animation.CrossFade("Idle");
			}
		}
	}

	void Update () {
	
		// Check to see if animation is walking to send a sound
		if(currentAnimationPlaying == "Walk" || currentAnimationPlaying == "WalkFire"){

			// Walking sends a step every 1 / 2.9 ≈ 0.345 s.
			if(Time.time > lastSoundTime + (1f / soundFrequency))
			{
				// Play virtual footstrike sound
				SendMessage("OnFootStrike", true);

				
				// Place timing vars at last update
				lastSoundTime = Time.time;
			}
		}

		// Check to see if animation is running to send a sound
		else if(currentAnimationPlaying == "Run" || currentAnimationPlaying == "RunFire"){
			
			// Running sends a step every 1 / (2.9 * 1.2) = 1 / 3.48 ≈ 0.287 s.
			if(Time.time > lastSoundTime + (1d / (soundFrequency*1.2)))
			{
				// Play virtual footstrike sound
				SendMessage("OnFootStrike", true);
				
				
				// Place timing vars at last update
				lastSoundTime = Time.time;
			}
		}
	}
}
