/*
 * Loads every AudioClip under the Resources folders Audio/VO and Audio/SoundEffects into one
 * static dictionary keyed by clip name, then plays clips by name on a given AudioSource, as a
 * one-shot, or at a world position. Awake runs Init only for the first instance, and Init also
 * returns early once the dictionary exists, so it can be called directly too. Every lookup needs
 * Init to have run first, since audioClips stays null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {

	static bool loaded = false;

	static Dictionary<string, AudioClip> audioClips = null;

	void Awake()
	{
		if (!loaded)
		{
			Init();
		}
		loaded = true;
	}

	public static void Init()
	{
		
		if (audioClips == null)
		{
			audioClips = new Dictionary<string, AudioClip>();

			Object[] vo = Resources.LoadAll("Audio/VO", typeof(AudioClip));
			Object[] se = Resources.LoadAll("Audio/SoundEffects", typeof(AudioClip));

			foreach (AudioClip thisClip in vo)
			{
				// Add throws on a repeated key, so clip names must be unique across both folders.
				audioClips.Add(thisClip.name, thisClip);
			}
			foreach (AudioClip thisClip in se)
			{
				audioClips.Add(thisClip.name, thisClip);
			}
		}
	}

    public static void PlayClip(AudioSource source, string clipName)
    {
        AudioClip thisClip;
        if (audioClips.TryGetValue(clipName, out thisClip))
        {
            source.clip = thisClip;
            source.Play();
        }
        else
        {
            Debug.LogWarning("AudioManager.PlayClip: Clip \"" + clipName + "\" not found.");
        }
    }

	public static void PlayClipOneShot(AudioSource source, string clipName)
	{
		AudioClip thisClip;
		if(audioClips.TryGetValue(clipName, out thisClip))
		{
            // Unlike PlayClip, this leaves source.clip as it was and scales the clip by
            // PauseMenu.SFXVolume.
            source.PlayOneShot(thisClip, PauseMenu.SFXVolume);
		}
		else
		{
			Debug.LogWarning("AudioManager.PlayClipOneShot: Clip \"" + clipName + "\" not found.");
		}
    }

    public static void PlayClipAtPoint(Vector3 pos, string clipName)
    {
        AudioClip thisClip;
        if (audioClips.TryGetValue(clipName, out thisClip))
        {
            AudioSource.PlayClipAtPoint(thisClip, pos, PauseMenu.SFXVolume);
        }
        else
        {
            Debug.LogWarning("AudioManager.PlayClipAtPoint: Clip \"" + clipName + "\" not found.");
        }
    }

    public static float ClipLength(string name)
    {
        AudioClip thisClip;
        if (audioClips.TryGetValue(name, out thisClip))
        {
            return thisClip.length;
        }
        else
        {
            // An unknown name gives a length of 0 seconds, with no warning logged.
            return 0f;
        }
    }
}
