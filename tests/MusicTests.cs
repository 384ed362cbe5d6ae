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

    [Fact]
    public void HubPlaysTheAllItemsTuneOnlyOnceAllFiveItemsAreSaved()
    {
        foreach (ItemType item in System.Enum.GetValues(typeof(ItemType)))
        {
            PlayerPrefs.SetInt(item.ToString(), 1);
        }
        PlayerPrefs.SetInt("Rope", 0);
        StartLevel("Hub");
        Assert.Equal("inGameMusic", Music);
        Assert.Equal(1f, Program.music.volume);

        PlayerPrefs.SetInt("Rope", 1);
        StartLevel("Hub");
        Assert.Equal("inGameAllItemsMusic", Music);
    }
}
