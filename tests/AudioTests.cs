/*
 * Builds the Hub scene with the effects volume at half before each test and checks the audio
 * helpers: what clip lands on a source, the volume each way of playing prints, the warning for an
 * unknown name, clip lengths, the dynamite voice-over order and the dust storm's timing.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
    public AudioTests()
    {
        Scene.Start("Hub");
        PauseMenu.SFXVolume = .5f;
    }

    [Fact]
    public void PlayClipPutsTheNamedClipFromEitherFolderOnTheSource()
    {
        // PlayClip prints full volume even though SFXVolume is 0.5, and leaves the clip set on the
        // source.
        Assert.Equal("Playing Splash at volume 1\n", Scene.Heard(() => AudioManager.PlayClip(VoiceOverFX.source, "Splash")));
        Assert.Equal("Splash", VoiceOverFX.source.clip.name);
        AudioManager.PlayClip(VoiceOverFX.source, "Dynamite1");
        Assert.Equal("Dynamite1", VoiceOverFX.source.clip.name);
    }

    [Fact]
    public void OneShotAndAtPointPlayAtTheEffectsVolume()
    {
        Assert.Equal("Playing Splash at volume 0.5\n", Scene.Heard(() => AudioManager.PlayClipOneShot(VoiceOverFX.source, "Splash")));
        // A one-shot leaves the source's clip null.
        Assert.Null(VoiceOverFX.source.clip);
        Assert.Equal("Playing Splash at volume 0.5\n", Scene.Heard(() => AudioManager.PlayClipAtPoint(Vector3.zero, "Splash")));
    }

    [Fact]
    public void AnUnknownNameWarnsUnderItsOwnMethodAndPlaysNothing()
    {
        Assert.Equal("Warning: AudioManager.PlayClip: Clip \"Gone\" not found.\n",
            Scene.Heard(() => AudioManager.PlayClip(VoiceOverFX.source, "Gone")));
        Assert.Equal("Warning: AudioManager.PlayClipOneShot: Clip \"Gone\" not found.\n",
            Scene.Heard(() => AudioManager.PlayClipOneShot(VoiceOverFX.source, "Gone")));
        Assert.Equal("Warning: AudioManager.PlayClipAtPoint: Clip \"Gone\" not found.\n",
            Scene.Heard(() => AudioManager.PlayClipAtPoint(Vector3.zero, "Gone")));
        Assert.Null(VoiceOverFX.source.clip);
    }

    [Fact]
    public void ClipLengthIsTheFilesSecondsAndZeroForAnUnknownName()
    {
        // Length is the WAV data size over its byte rate, such as 264600 bytes at 176400 bytes per
        // second for 1.5 s.
        Assert.Equal(1.5f, AudioManager.ClipLength("Splash"));
        Assert.Equal(0f, AudioManager.ClipLength("Gone"));
    }

    [Fact]
    public void DynamiteVoiceOverPlaysEachClipInTurnThenNothing()
    {
        DynamiteAudioManager.dynamiteAudioManagerSingleton.clipNames = new string[] { "Dynamite2", "Dynamite1" };
        string heard = Scene.Heard(() =>
        {
            for (int i = 0; i < 3; i++)
            {
                DynamiteAudioManager.dynamiteAudioManagerSingleton.PlayNext();
            }
        });
        // Three calls over two names give two lines; once the list is used up the third plays
        // nothing.
        Assert.Equal("Playing Dynamite2 at volume 1\nPlaying Dynamite1 at volume 1\n", heard);
    }

    [Fact]
    public void DustStormAlternatesALullAndAStormOfRandomLengths()
    {
        System.Collections.Generic.List<float> switches = new System.Collections.Generic.List<float>();
        bool emitting = false;
        for (int frame = 1; frame <= 60 * 60; frame++)
        {
            Engine.Frame(1f / 60f);
            if (Program.dust.emit != emitting)
            {
                emitting = Program.dust.emit;
                switches.Add(frame / 60f);
            }
        }
        // One simulated minute is expected to give a lull of 5 to 10 s, a storm of 8 to 16 s, then
        // another lull; the extra 0.1 s covers whole-frame steps.
        Assert.InRange(switches[0], 5f, 10.1f);
        Assert.InRange(switches[1] - switches[0], 8f, 16.1f);
        Assert.InRange(switches[2] - switches[1], 5f, 10.1f);
    }
}
