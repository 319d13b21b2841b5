/*
 * Plays footstep and shooting sounds through a single AudioSource. Each footstep clip is picked at
 * random from the set that matches the tag of the surface below.
 */
using UnityEngine;

public class NetworkPlayerSounds : MonoBehaviour
{	
	public AudioSource footAudioSource;
	
	public AudioClip[] woodSteps;
	public AudioClip[] metalSteps;
	public AudioClip[] concreteSteps;
	public AudioClip[] sandSteps;
	
	public AudioClip m4ShootingSound;
	
	Transform t;
	public LayerMask hitLayer;
	string cTag;
	float volume = 0.5f;
	
	RaycastHit hitInfo;
	
	// Use this for initialization
	void Start (){
		t = transform;
	}
	
	void OnShooting(){
		footAudioSource.PlayOneShot(m4ShootingSound, GameManager.soundVolume / 3);
	}

	void OnFootStrike(){
		//skip the sounds at bootup so they dont clash with the menu music
		if(Time.time < 0.5f){return;}
		
		volume = 1;
		// GetAudio runs before volume is read, so a concrete hit plays at 0.8 * soundVolume / 3.
		footAudioSource.PlayOneShot(GetAudio(), volume * GameManager.soundVolume / 3);
	
	}
	
	AudioClip GetAudio (){
		// If the ray hits nothing, cTag keeps the tag from the previous step.
		if(Physics.Raycast(t.position + new Vector3(0, 0.5f, 0), -Vector3.up, out hitInfo, Mathf.Infinity, hitLayer)){
			cTag = hitInfo.collider.tag.ToLower();
		}
		
		// Each clip array needs at least one entry. Dirt, sand and unknown tags all fall back to
		// sandSteps.
		if(cTag == "wood"){return woodSteps[Random.Range(0, woodSteps.Length)];
		}else if(cTag == "metal"){return metalSteps[Random.Range(0, metalSteps.Length)];
		}else if(cTag == "concrete"){volume = 0.8f;return concreteSteps[Random.Range(0, concreteSteps.Length)];
		}else if(cTag == "dirt"){volume = 1;return sandSteps[Random.Range(0, sandSteps.Length)];
		}else if(cTag == "sand"){volume = 1;return sandSteps[Random.Range(0, sandSteps.Length)];
		}else{volume = 1;return sandSteps[Random.Range(0, sandSteps.Length)];}	
	}
}
