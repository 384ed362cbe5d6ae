using UnityEngine;

public class VoiceOverFX : MonoBehaviour
{
    /// <summary>
    /// The AudioSource beside this component, that voice-over plays on.
    /// </summary>
    public static AudioSource source;

    void Awake()
    {
        source = audio;
    }
}
