using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    private static float sfxVolume = 1f;

    /// <summary>
    /// The effects volume that sound effects play at.
    /// </summary>
    public static float SFXVolume
    {
        get
        {
            return sfxVolume;
        }
        set
        {
            sfxVolume = value;
        }
    }
}
