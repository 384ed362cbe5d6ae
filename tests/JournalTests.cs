/*
 * Opens the journal in a level and reads which of the eight page renderers is enabled, checking
 * each level's opening page, one page per stick push, the stops at both ends, reopening on the
 * last page shown and hiding the closed journal in first person.
 */
using UnityEngine;
using Xunit;

public class JournalTests
{
    static JournalBoatController OpenIn(string level)
    {
        Scene.Start(level);
        JournalBoatController.journalBoatSingleton.Active = true;
        Scene.Run(1 / 60f);
        return JournalBoatController.journalBoatSingleton;
    }

    /// <summary>
    /// The one page shown, or -1 when none is.
    /// </summary>
    static int Showing()
    {
        Renderer[] pages = JournalBoatController.journalBoatSingleton.GetComponent<JournalPageManager>().pages;
        int shown = -1;
        for (int i = 0; i < pages.Length; i++)
        {
            if (pages[i].enabled)
            {
                // A second enabled page fails the test, so at most one page may show.
                Assert.Equal(-1, shown);
                shown = i;
            }
        }
        return shown;
    }

    /// <summary>
    /// Holds the stick at a value for half a second, then lets it back to the centre.
    /// </summary>
    static void Push(float stick)
    {
        // Thirty frames of held stick are expected to turn a single page, then one centred frame
        // follows.
        Input.SetAxis("LeftHorizontal_WIN", stick);
        Scene.Run(.5f);
        Input.SetAxis("LeftHorizontal_WIN", 0f);
        Scene.Run(1 / 60f);
    }

    [Fact]
    public void OpensAtTheLevelsPageTurnsOnePageAPushAndReopensWhereClosed()
    {
        JournalBoatController journal = OpenIn("Hub");
        // Hub opens on page 2; right, right, left, right goes 3, 4, 3, 4.
        Assert.Equal(2, Showing());
        Push(1f);
        Assert.Equal(3, Showing());
        Push(1f);
        Push(-1f);
        Push(1f);
        Assert.Equal(4, Showing());

        journal.Active = false;
        Scene.Run(1 / 60f);
        Assert.Equal(-1, Showing());
        journal.Active = true;
        Scene.Run(1 / 60f);
        Assert.Equal(4, Showing());
    }

    [Fact]
    public void AnUnlistedLevelOpensAtTheFirstPageAndPagingStopsAtEachEnd()
    {
        // A level without its own page opens on 0; a left push stays there and ten right pushes
        // stop at 7, the last of eight.
        OpenIn("Oasis");
        Assert.Equal(0, Showing());
        Push(-1f);
        Assert.Equal(0, Showing());
        for (int i = 0; i < 10; i++)
        {
            Push(1f);
        }
        Assert.Equal(7, Showing());
    }

    [Fact]
    public void ClosedJournalIsHiddenInFirstPersonOnly()
    {
        Scene.Start("Hub");
        Renderer[] closed = JournalBoatController.journalBoatSingleton.closedRenderers;
        ControllerSwitcher.controllerSwitcherSingleton.FirstPersonActive = true;
        Scene.Run(1 / 60f);
        Assert.False(closed[0].enabled || closed[1].enabled);
        ControllerSwitcher.controllerSwitcherSingleton.FirstPersonActive = false;
        Scene.Run(1 / 60f);
        Assert.True(closed[0].enabled && closed[1].enabled);
    }
}
