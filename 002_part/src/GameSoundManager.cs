/*
 * Keeps a name-keyed table of audio clips and plays them through one shared AudioSource. Awake
 * fills the table from the Inspector array. PlaySound empties and unloads the table, then loads
 * the named clip from Resources/Sounds and plays it at GameManager.musicVolume.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSoundManager : MonoBehaviour {

	// Add all of the AudioClips that your GameObject will use
	public AudioClip[] clips;

	private static Dictionary<string, AudioClip> _clips;

	public static GameSoundManager thisInstance;
	public static AudioSource thisInstanceAudioSource;
	
	public static bool isInPlayMode;
	
	
	void Awake()
	{
		_clips = new Dictionary<string, AudioClip>();

		for (int i = 0; i < clips.Length; ++i)
		{
			if (clips[i] == null)
			{
				continue;
			}
			// Null entries are skipped, and a repeated name keeps the first clip.
			if (!_clips.ContainsKey(clips[i].name))
			{
				_clips.Add(clips[i].name, clips[i]);
			}
		}
	}
	
	void Start() {
		thisInstance = this;
		thisInstanceAudioSource = GetComponent<AudioSource>();
	}

	public static AudioClip GetClip(string name)
	{
		if (_clips == null)
		{
			return null;
		}
		if (!_clips.ContainsKey(name))
		{
			return null;
		}
		return _clips[name];
	}

	public static void PlaySound(string passedName, float passedVolume)
	{
		// Nothing stops or plays unless GameManager.allowMusic is set.
		if(GameManager.allowMusic){
			thisInstanceAudioSource.Stop();
			if (_clips != null && _clips.Count > 0)
			{
				foreach (KeyValuePair<string, AudioClip> pair in _clips)
				{
					if (pair.Value != null)
					{
						// After this, the table holds only the newly loaded clip, so GetClip finds
						// the Inspector clips only until the first PlaySound.
						Resources.UnloadAsset(pair.Value);
					}
				}
				_clips.Clear();
			}
			 
			
			isInPlayMode = true;
			AudioClip tempClip = Resources.Load("Sounds/" + passedName) as AudioClip;
			_clips.Add(passedName, tempClip);
			 
			 thisInstanceAudioSource.PlayOneShot(tempClip, GameManager.musicVolume);
		}
	}
    
    
    public static void DisablePlayMode()
    {
        thisInstanceAudioSource.Stop();
        isInPlayMode = false;
    }
}
