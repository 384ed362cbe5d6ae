/*
 * Plays one music track at a time through the AudioSource on this object, and Update sets its
 * loudness on MusicSource each frame as initMusicVolume times clipVolume. Start picks the opening
 * track and MusicScape from the loaded scene name. Other scripts then call the public methods to
 * switch tracks for chases, the lighthouse areas, dialogue and the end of a whale sequence. Fades
 * are coroutines that step clipVolume toward a target on each frame, and some swap the clip at the
 * bottom. Lighthouse and dialogue fades keep handles so that a new one stops the old; the other
 * fades run untracked.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour
{

    public static MusicManager musicManagerSingleton;

    public AudioClip mainMenuMusic;

    public AudioClip inGameMusic;
    public AudioClip inGameAllItemsMusic;

    public AudioClip epicOverworldMusic;
    public AudioClip exploringOverworldMusic;

    public AudioClip openingChaseMusic;
    public AudioClip chaseMusicIntro;
    public AudioClip chaseMusic;
    public AudioClip chaseCompleteSound;
    public AudioClip finalChaseMusicStart;

    public AudioClip insideLightHouseMusic;
    public AudioClip topOfLightHouseMusic;

    public AudioClip cliffMusic;
    public AudioClip oasisMusic;

    private AudioClip currentClip;

    /// <summary>
    /// Target clipVolume for each area; the final volume is initMusicVolume times this value, so
    /// 0.1 in the lighthouse plays at a tenth of the starting level.
    /// </summary>
    private const float overworldClipVolume = 1f;
    private float clipVolume = overworldClipVolume;

    private const float chaseClipVolume = 1f;

    private const float insideLightHouseClipVolume = .1f;
    private const float aboveLightHouseClipVolume = .1f;

    private AudioSource source;
    private MusicSource musicSource;
    private float initMusicVolume;
    /// <summary>
    /// Change in clipVolume per second for most fades; fading from 1 to 0 takes about 1.7 seconds.
    /// </summary>
    private const float fadeSpeed = 0.6f;

    /// <summary>
    /// The clipVolume from before the first dialogue duck, which FadeInAfterDialogue fades back up
    /// to.
    /// </summary>
    private float savedVolume;

    private MusicScape musicScape;
    public enum MusicScape
    {
        MainMenu, Village, Hub, TwoBehemoths, StonePillars, DrowningMan, BalancingRock, Ending
    }

    private SmoothFollow smoothFollow;

    private bool inLightHouse, aboveLightHouse;

    /// <summary>
    /// The lighthouse crossfade and the dialogue fade still running, each stopped when the next
    /// starts, so that two fades never move clipVolume against each other.
    /// </summary>
    private Coroutine crossFade, dialogueFade;
    /// <summary>
    /// True from StartDialogue until the music is back up, so a dialogue that starts before then
    /// keeps the volume saved before the first.
    /// </summary>
    private bool duckedForDialogue;

    void Awake()
    {
        musicManagerSingleton = this;
    }

    void Start()
    {
        source = audio;
        musicSource = GetComponent<MusicSource>();
        // MusicSource's starting volume is the full level that every later volume is scaled from.
        initMusicVolume = musicSource.volume;
        smoothFollow = CameraController.cameraControllerSingleton.GetSmoothFollow;

        // Holds the last clip chosen; it starts as inGameMusic even in scenes that play something
        // else or nothing.
        currentClip = inGameMusic;

        if (!smoothFollow)
        {
            smoothFollow = CameraController.cameraControllerSingleton.GetSmoothFollow;
        }



        // Scene names must match exactly; Village plays nothing here, and an unlisted scene keeps
        // the default MusicScape.MainMenu with no clip started.
        if (Application.loadedLevelName == "MainMenuIGF")
        {
            PlayClip(mainMenuMusic, overworldClipVolume);
            musicScape = MusicScape.MainMenu;
        }
        else if (Application.loadedLevelName == "Village")
        {
            musicScape = MusicScape.Village;
        }
        else if (Application.loadedLevelName == "Hub")
        {
            // The all-items track plays only when each of the five items has a count above zero.
            if (Inventory.GetItemCount(ItemType.Anchor) > 0 &&
                Inventory.GetItemCount(ItemType.Dyanmite) > 0 &&
                Inventory.GetItemCount(ItemType.Mast) > 0 &&
                Inventory.GetItemCount(ItemType.Parachute) > 0 &&
                Inventory.GetItemCount(ItemType.Rope) > 0)
            {
                PlayClip(inGameAllItemsMusic, overworldClipVolume);
            }
            else
            {
                PlayClip(inGameMusic, overworldClipVolume);
            }
            musicScape = MusicScape.Hub;
        }
        else if (Application.loadedLevelName == "TwoBehemoths")
        {
            // In the four outer scenes, Start plays music only once the whale is done; before that
            // it starts no track.
            if (SaveManager.CheckWhaleCompleted())
            {
                PlayClip(epicOverworldMusic, overworldClipVolume);
            }
            musicScape = MusicScape.TwoBehemoths;
        }
        else if (Application.loadedLevelName == "StonePillars")
        {
            if (SaveManager.CheckWhaleCompleted())
            {
                PlayClip(exploringOverworldMusic, overworldClipVolume);
            }
            musicScape = MusicScape.StonePillars;
        }
        else if (Application.loadedLevelName == "DrowningMan")
        {
            if (SaveManager.CheckWhaleCompleted())
            {
                PlayClip(exploringOverworldMusic, overworldClipVolume);
            }
            musicScape = MusicScape.DrowningMan;
        }
        else if (Application.loadedLevelName == "BalancingRock")
        {
            if (SaveManager.CheckWhaleCompleted())
            {
                PlayClip(epicOverworldMusic, overworldClipVolume);
            }
            musicScape = MusicScape.BalancingRock;
        }
        else if (Application.loadedLevelName == "Oasis")
        {
            PlayClip(inGameMusic, overworldClipVolume);
            musicScape = MusicScape.Ending;
        }
    }

    void Update()
    {
        // Re-fetches the camera's SmoothFollow while it is missing, since Unity's null check also
        // treats a destroyed object as missing.
        if (!smoothFollow)
        {
            smoothFollow = CameraController.cameraControllerSingleton.GetSmoothFollow;
        }

        StandardScape();
    }

    void StandardScape()
    {
        // Every fade takes effect only through this line: with initMusicVolume 0.8 and clipVolume
        // 0.5, musicSource plays at 0.4.
        musicSource.volume = initMusicVolume * clipVolume;
    }

    public void FadeWhaleToSceneMusic()
    {
        // In Village the music fades out and the completion sound plays, with no new track; Ending
        // changes nothing; MainMenu and Hub take the plain fade-out. These coroutines are
        // untracked, so a dialogue fade started meanwhile steps clipVolume at the same time.
        switch (musicScape)
        {
            case MusicScape.Village:
                StartCoroutine(FadeOutWhale());
                break;
            case MusicScape.TwoBehemoths:
                StartCoroutine(FadeOutWhaleFadeIn(epicOverworldMusic, overworldClipVolume));
                break;
            case MusicScape.StonePillars:
                StartCoroutine(FadeOutWhaleFadeIn(exploringOverworldMusic, overworldClipVolume));
                break;
            case MusicScape.DrowningMan:
                StartCoroutine(FadeOutWhaleFadeIn(exploringOverworldMusic, overworldClipVolume));
                break;
            case MusicScape.BalancingRock:
                StartCoroutine(FadeOutWhaleFadeIn(epicOverworldMusic, overworldClipVolume));
                break;
            case MusicScape.Ending:
                break;
            default:
                StartCoroutine(FadeOut());
                break;
        }
    }

    void HubScape()
    {
        // Moves the volume toward half while a voice-over plays and back to full otherwise, by at
        // most 0.2 per second.
        if (VoiceOverFX.source.isPlaying)
        {
            musicSource.volume = Mathf.MoveTowards(musicSource.volume, initMusicVolume * clipVolume * .5f, 0.2f * Time.deltaTime);
        }
        else
        {
            musicSource.volume = Mathf.MoveTowards(musicSource.volume, initMusicVolume * clipVolume, 0.2f * Time.deltaTime);
        }
    }

    public void InLightHouse()
    {
        // Only the first call after entering starts a crossfade; further calls while inside do not
        // restart it.
        if (!inLightHouse)
        {
            crossFade = RestartFade(crossFade, FadeOutFadeIn(insideLightHouseMusic, insideLightHouseClipVolume));
        }
        inLightHouse = true;
    }

    public void AboveLightHouse()
    {
        if (!aboveLightHouse)
        {
            crossFade = RestartFade(crossFade, FadeOutFadeIn(topOfLightHouseMusic, aboveLightHouseClipVolume));
        }
        // Clearing inLightHouse lets a later InLightHouse call fade back to the inside track when
        // coming down.
        inLightHouse = false;
        aboveLightHouse = true;
    }

    public void InHubArea()
    {
        if (aboveLightHouse || inLightHouse)
        {
            // Fades back only when leaving a lighthouse area, and always to inGameMusic, whichever
            // hub track Start picked.
            crossFade = RestartFade(crossFade, FadeOutFadeIn(inGameMusic, overworldClipVolume));
        }
        inLightHouse = aboveLightHouse = false;
    }

    public void InitialWhaleMusic()
    {
        StartCoroutine(OpeningMusicCoroutine());
    }

    public void StartDialogue()
    {
        Debug.Log("StartDialogue");

        // For example, ducking from 1 saves 1, and a second StartDialogue while the music sits at
        // 0.2 keeps 1 rather than saving 0.2.
        if (!duckedForDialogue)
        {
            savedVolume = clipVolume;
        }
        duckedForDialogue = true;
        // Ducking stops a restore still running, and restoring a duck, so only one moves clipVolume.
        dialogueFade = RestartFade(dialogueFade, FadeOutForDialogue());
    }

    public void EndDialogue()
    {
        Debug.Log("EndDialogue");

        dialogueFade = RestartFade(dialogueFade, FadeInAfterDialogue());
    }

    IEnumerator OpeningMusicCoroutine()
    {
        PlayClip(openingChaseMusic, chaseClipVolume);
        yield break;
    }

    /// <summary>
    /// The Ending scene gets the final chase track; every other scene plays the intro and then the
    /// loop.
    /// </summary>
    public void NormalWhaleMusic()
    {
		if(musicScape == MusicScape.Ending)
		{
			StartCoroutine(FinalMusicCoroutine());
		}
		else
		{
        	StartCoroutine(NormalMusicCoroutine());
		}
    }

	IEnumerator FinalMusicCoroutine()
	{
		PlayClip(finalChaseMusicStart, chaseClipVolume);
		yield break;
	}

    IEnumerator NormalMusicCoroutine()
    {
        PlayClip(chaseMusicIntro, chaseClipVolume);
        // Waits 83.5 seconds of scaled time, then switches to the looping chase track only if the
        // intro is still the clip, so a track change in between cancels the switch.
        yield return new WaitForSeconds(83.5f);
        if (source.clip == chaseMusicIntro)
        {
            PlayClip(chaseMusic, chaseClipVolume);
        }
        yield break;
    }

    public void PlayCliffMusic()
    {
        PlayClip(cliffMusic, chaseClipVolume);
    }

    public void PlayOasisMusic()
    {
        PlayClip(oasisMusic, chaseClipVolume);
    }

    /// <summary>
    /// Fades out at fadeSpeed, swaps the clip and fades in: going from 1 to the lighthouse's 0.1
    /// takes about 1.7 s out and 0.17 s in.
    /// </summary>
    IEnumerator FadeOutFadeIn(AudioClip newClip, float newClipVolume)
    {
        while (clipVolume > 0)
        {
            clipVolume = Mathf.Max(0f, clipVolume - Time.deltaTime * fadeSpeed);
            yield return null;
        }
        currentClip = source.clip = newClip;
        source.Play();
        clipVolume = 0f;
        while (clipVolume < newClipVolume)
        {
            clipVolume = Mathf.Min(newClipVolume, clipVolume + Time.deltaTime * fadeSpeed);
            yield return null;
        }
        yield break;
    }

    public IEnumerator FadeOut()
    {
        while (clipVolume > 0)
        {
            clipVolume = Mathf.Max(0f, clipVolume - Time.deltaTime * fadeSpeed);
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// Stops once clipVolume is at or below 0.2, possibly a little under; if it is already 0.2 or
    /// lower, as in the lighthouse at 0.1, it is left unchanged.
    /// </summary>
    IEnumerator FadeOutForDialogue()
    {
        while (clipVolume > .2f)
        {
            clipVolume = Mathf.Max(0f, clipVolume - Time.deltaTime * fadeSpeed);
            yield return null;
        }
        yield break;
    }

    IEnumerator FadeInAfterDialogue()
    {
        // If clipVolume already reaches savedVolume, the loop is skipped and the ducked flag
        // clears at once.
        while (clipVolume < savedVolume)
        {
            clipVolume = Mathf.Min(savedVolume, clipVolume + Time.deltaTime * fadeSpeed);
            yield return null;
        }
        duckedForDialogue = false;
        yield break;
    }

    IEnumerator FadeOutForMusic()
    {
        while (clipVolume > 0f)
        {
            clipVolume = Mathf.Max(0f, clipVolume - Time.deltaTime * fadeSpeed);
            yield return null;
        }
        yield break;
    }

    IEnumerator FadeOutWhale()
    {
        while (clipVolume > 0f)
        {
            clipVolume = Mathf.Max(0f, clipVolume - Time.deltaTime * fadeSpeed);
            yield return null;
        }
        // The completion sound plays at the world origin at the SFX volume, once the music is
        // silent.
        AudioSource.PlayClipAtPoint(chaseCompleteSound, Vector3.zero, PauseMenu.SFXVolume);
        yield break;
    }

    IEnumerator FadeOutWhaleFadeIn(AudioClip newClip, float newClipVolume)
    {
        while (clipVolume > 0f)
        {
            clipVolume = Mathf.Max(0f, clipVolume - Time.deltaTime * fadeSpeed);
            yield return null;
        }
        AudioSource.PlayClipAtPoint(chaseCompleteSound, Vector3.zero, PauseMenu.SFXVolume);
        currentClip = source.clip = newClip;
        source.Play();
        clipVolume = 0f;
        while (clipVolume < newClipVolume)
        {
            // Fades in at 0.1 per second rather than fadeSpeed, so reaching 1 takes ten seconds.
            clipVolume = Mathf.Min(newClipVolume, clipVolume + Time.deltaTime * .1f);
            yield return null;
        }
        yield break;
    }

    IEnumerator CrossFadeIn(AudioClip newClip, float newClipVolume)
    {

        yield break;
    }

    /// <summary>
    /// Stops the fade still running, if any, and starts the next in its place.
    /// </summary>
    Coroutine RestartFade(Coroutine running, IEnumerator fade)
    {
        if (running != null)
        {
            StopCoroutine(running);
        }
        return StartCoroutine(fade);
    }

    /// <summary>
    /// Switches at once with no fade and restarts the clip even when it is the same one; any fade
    /// still running keeps stepping clipVolume afterwards.
    /// </summary>
    void PlayClip(AudioClip newClip, float newClipVolume)
    {
        clipVolume = newClipVolume;
        currentClip = source.clip = newClip;
        source.Play();
    }

}
