using UnityEngine;

/// <summary>
/// Shows one page of the journal at a time.
/// </summary>
public class JournalPageManager : MonoBehaviour
{
    public Renderer[] pages;
    public bool journalOpened;
    /// <summary>
    /// The last page turned past, so page pIndex + 1 is the one showing; -1 on the first page.
    /// </summary>
    public int pIndex = -1;

    public void OpenJournal()
    {
        OpenJournal(0);
    }

    public void OpenJournal(int page)
    {
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].enabled = i == page;
        }
        pIndex = page - 1;
        journalOpened = true;
    }

    public void PageRight()
    {
        if (pIndex + 2 < pages.Length)
        {
            OpenJournal(pIndex + 2);
        }
    }

    public void PageLeft()
    {
        if (pIndex >= 0)
        {
            OpenJournal(pIndex);
        }
    }

    /// <summary>
    /// Hides every page and keeps pIndex, so the journal can reopen where it was.
    /// </summary>
    public void CloseJournal()
    {
        foreach (Renderer page in pages)
        {
            page.enabled = false;
        }
        journalOpened = false;
    }
}
