/*
 * Starts a level and checks MusicManager through the clip name and volume of Program.music: each
 * level's first tune given the saved items and whale flag, lighthouse crossfades, the chase
 * intro's hand-over, whale-to-level fades, dialogue ducking and set pieces. PlayerPrefs is static,
 * so saved values carry from one test to the next.
 */
using UnityEngine;
using Xunit;

public class MusicTests
{
    static MusicManager StartLevel(string level)
    {
        Scene.Start(level);
        return MusicManager.musicManagerSingleton;
    }

    static string Music
    {
        get { return Program.music.clip ? Program.music.clip.name : null; }
    }

    static void AssertVolume(float expected)
    {
        // Accepts 0.02 either side, so 0.4 passes for anything from 0.38 to 0.42.
        Assert.InRange(Program.music.volume, expected - .02f, expected + .02f);
    }

    [Fact]
    public void HubPlaysTheAllItemsTuneOnlyOnceAllFiveItemsAreSaved()
    {
        foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
        {
            PlayerPrefs.SetInt(item.ToString(), 1);
        }
        // All five counts saved as 1, then Rope back to 0: one item short gives inGameMusic at
        // full volume.
        PlayerPrefs.SetInt("Rope", 0);
        StartLevel("Hub");
        Assert.Equal("inGameMusic", Music);
        Assert.Equal(1f, Program.music.volume);

        PlayerPrefs.SetInt("Rope", 1);
        StartLevel("Hub");
        Assert.Equal("inGameAllItemsMusic", Music);
    }

    [Theory]
    [InlineData("MainMenuIGF", false, "mainMenuMusic")]
    [InlineData("Oasis", false, "inGameMusic")]
    [InlineData("Village", true, null)]
    [InlineData("TwoBehemoths", false, null)]
    [InlineData("TwoBehemoths", true, "epicOverworldMusic")]
    [InlineData("BalancingRock", true, "epicOverworldMusic")]
    [InlineData("StonePillars", true, "exploringOverworldMusic")]
    [InlineData("DrowningMan", false, null)]
    [InlineData("DrowningMan", true, "exploringOverworldMusic")]
    public void EachLevelStartsItsMusicOnceTheWhaleChaseIsDoneWhereItWaits(string level, bool whaleCompleted, string music)
    {
        // Saved as 1 or 0, and only 1 counts as done; null rows expect no clip at all, such as
        // TwoBehemoths before the chase is done.
        PlayerPrefs.SetInt("WhaleCompleted", whaleCompleted ? 1 : 0);
        StartLevel(level);
        Assert.Equal(music, Music);
    }

    [Fact]
    public void LighthouseCrossfadesOnceAChange()
    {
        MusicManager music = StartLevel("Hub");
        string heard = Scene.Heard(() =>
        {
            for (int frame = 0; frame < 180; frame++)
            {
                // Asking for the lighthouse every frame must play its tune once, at volume 0, near
                // 0.4 after the 60th frame and near 0.1 after 180.
                music.InLightHouse();
                Scene.Run(1 / 60f);
                if (frame == 59)
                {
                    AssertVolume(.4f);
                }
            }
        });
        Assert.Equal("Playing insideLightHouseMusic at volume 0\n", heard);
        AssertVolume(.1f);
        music.AboveLightHouse();
        Scene.Run(3f);
        Assert.Equal("topOfLightHouseMusic", Music);
        AssertVolume(.1f);
        music.InHubArea();
        Scene.Run(3f);
        Assert.Equal("inGameMusic", Music);
        AssertVolume(1f);
        // Asking again for the area already playing prints nothing.
        Assert.Equal("", Scene.Heard(() => { music.InHubArea(); Scene.Run(3f); }));

        music.InLightHouse();
        Scene.Run(3f);
        // A new request one second into a crossfade still ends on the newest area at 0.1.
        music.InHubArea();
        Scene.Run(1f);
        music.AboveLightHouse();
        Scene.Run(3f);
        Assert.Equal("topOfLightHouseMusic", Music);
        AssertVolume(.1f);
    }

    [Fact]
    public void ChaseIntroGivesWayToTheLoopAfter83AndAHalfSecondsIfStillPlaying()
    {
        MusicManager music = StartLevel("Hub");
        music.InitialWhaleMusic();
        Assert.Equal("openingChaseMusic", Music);
        music.NormalWhaleMusic();
        Assert.Equal("chaseMusicIntro", Music);
        // The intro hands over to the loop between 83.4 and 83.6 s after NormalWhaleMusic.
        Scene.Run(83.4f);
        Assert.Equal("chaseMusicIntro", Music);
        Scene.Run(.2f);
        Assert.Equal("chaseMusic", Music);

        music.NormalWhaleMusic();
        music.PlayCliffMusic();
        // Once cliff music has replaced the intro, the hand-over no longer happens.
        Scene.Run(84f);
        Assert.Equal("cliffMusic", Music);

        StartLevel("Oasis").NormalWhaleMusic();
        // In Oasis the same call starts finalChaseMusicStart.
        Assert.Equal("finalChaseMusicStart", Music);
    }

    [Theory]
    [InlineData("TwoBehemoths", true, "epicOverworldMusic", .43f)]
    [InlineData("Village", true, "openingChaseMusic", 0f)]
    [InlineData("Hub", false, "openingChaseMusic", 0f)]
    [InlineData("Oasis", false, "openingChaseMusic", 1f)]
    public void WhaleMusicFadesToTheLevelsMusic(string level, bool completeSound, string music, float volume)
    {
        PauseMenu.SFXVolume = .5f;
        MusicManager manager = StartLevel(level);
        manager.InitialWhaleMusic();
        manager.FadeWhaleToSceneMusic();
        // Six seconds after the fade, only rows marked true print the completion sound at the 0.5
        // effects volume.
        string heard = Scene.Heard(() => Scene.Run(6f));
        Assert.Equal(completeSound, heard.Contains("Playing chaseCompleteSound at volume 0.5"));
        Assert.Equal(music, Music);
        AssertVolume(volume);
    }

    [Fact]
    public void DialogueDucksTheMusicAndRestoresItAfter()
    {
        MusicManager music = StartLevel("Hub");
        // Dialogue ducks to 0.2 within two seconds and its end restores 1, even when ended
        // half-ducked or restarted half a second after an end.
        music.StartDialogue();
        Scene.Run(2f);
        AssertVolume(.2f);
        music.EndDialogue();
        Scene.Run(2f);
        AssertVolume(1f);

        music.StartDialogue();
        Scene.Run(.5f);
        music.EndDialogue();
        Scene.Run(2f);
        AssertVolume(1f);

        music.StartDialogue();
        Scene.Run(2f);
        music.EndDialogue();
        Scene.Run(.5f);
        music.StartDialogue();
        Scene.Run(2f);
        AssertVolume(.2f);
        music.EndDialogue();
        Scene.Run(2f);
        AssertVolume(1f);
    }

    [Fact]
    public void SetPiecesPlayAtOnceAtFullVolumeAndFadeOutToSilence()
    {
        MusicManager music = StartLevel("Hub");
        // FadeOut as a coroutine reaches 0 within two seconds; cliff music is then at full volume
        // after one frame, and oasis music replaces it without a frame.
        music.StartCoroutine(music.FadeOut());
        Scene.Run(2f);
        AssertVolume(0f);
        music.PlayCliffMusic();
        Scene.Run(1 / 60f);
        Assert.Equal("cliffMusic", Music);
        AssertVolume(1f);
        music.PlayOasisMusic();
        Assert.Equal("oasisMusic", Music);
    }
}
