using UnityEngine;

public class MusicSource : MonoBehaviour
{
    /// <summary>
    /// The volume of the AudioSource beside this component, so that music fades are heard.
    /// </summary>
    public float volume
    {
        get
        {
            return audio.volume;
        }
        set
        {
            audio.volume = value;
        }
    }
}
