/*
 * Plays the clips named in clipNames in order through VoiceOverFX.source, one per PlayNext call,
 * and ignores calls once the list is used up; Start registers the static instance.
 */
using UnityEngine;

public class DynamiteAudioManager : MonoBehaviour {

    public static DynamiteAudioManager dynamiteAudioManagerSingleton;
    public string[] clipNames;
    int pos;

	// Use this for initialization
	void Start () {
        dynamiteAudioManagerSingleton = this;
        pos = 0;
	}
	
	public void PlayNext()
    {
        if(pos < clipNames.Length)
        {
            AudioManager.PlayClip(VoiceOverFX.source, clipNames[pos]);
            pos++;
        }
    }

}
