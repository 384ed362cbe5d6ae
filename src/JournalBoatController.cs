/*
 * Drives a journal through JournalPageManager: while Active, it opens the journal once and turns
 * pages with left-stick flicks; while inactive, it closes it on every frame. The first open uses
 * the page that pageNums maps to the loaded scene name, or else the manager's default. Later opens
 * resume at previousPage, which is taken as pIndex + 1 once the journal goes inactive. Separately,
 * closedRenderers are hidden in first-person and shown otherwise.
 */
using UnityEngine;

public class JournalBoatController : MonoBehaviour
{
    public static JournalBoatController journalBoatSingleton;
    private JournalPageManager myPageManager;
    private bool mActive;
    private bool leftToggled;
    private bool rightToggled;

    private bool renderersVisible;
    public Renderer[] closedRenderers;
    private bool wasActive = false;
    public int previousPage = -1;
    [System.NonSerialized]
    public bool hasBeenOpened;
    public System.Collections.Generic.Dictionary<string, int> pageNums;

    /// <summary>
    /// The scene-to-page table is filled in the constructor, so every instance starts with these
    /// entries; a scene missing here opens at the page manager's default.
    /// </summary>
    public JournalBoatController()
    {
        pageNums = new System.Collections.Generic.Dictionary<string, int>();
        pageNums.Add("MainMenuIGF", 0);
        pageNums.Add("BalancingRock", 4);
        pageNums.Add("StonePillars", 2);
        pageNums.Add("Hub", 2);
        pageNums.Add("TwoBehemoths", 4);
        pageNums.Add("DrowningMan", 6);
        pageNums.Add("Village", 6);
    }

    public bool Active
    {
        get
        {
            return mActive;
        }
        set
        {
            mActive = value;
        }
    }

    void Awake()
    {
        journalBoatSingleton = this;
    }

    // Use this for initialization
    void Start()
    {

        myPageManager = GetComponent<JournalPageManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // renderersVisible starts false, so the first frame out of first-person enables
        // closedRenderers; after that they change only when the view changes.
        if (renderersVisible && ControllerSwitcher.controllerSwitcherSingleton.FirstPersonActive)
        {
            renderersVisible = false;
            foreach (Renderer r in closedRenderers)
            {
                r.enabled = false;
            }
        }
        else if (!renderersVisible && !ControllerSwitcher.controllerSwitcherSingleton.FirstPersonActive)
        {
            renderersVisible = true;
            foreach (Renderer r in closedRenderers)
            {
                r.enabled = true;
            }
        }
        if (mActive)
        {
            wasActive = true;
            hasBeenOpened = true;

            // Opening happens only while the page manager reports the journal closed; once it is
            // open, only paging runs.
            if (!myPageManager.journalOpened)
            {
                if (previousPage < 0)
                {
					int i = 0;
					if (pageNums.TryGetValue(Application.loadedLevelName, out i))
					{
						myPageManager.OpenJournal(i);
					}
					else
					{
						myPageManager.OpenJournal();
					}
                }
                else
                {
                    myPageManager.OpenJournal(previousPage);
                }
            }
            // With the stick held at 0.9 for many frames, only the first frame turns a page,
            // because rightToggled is set on that frame.
            if (InputManager.GetAxisRaw(Axis.LeftHorizontal) > .5f && !rightToggled)
            {
                rightToggled = true;
                myPageManager.PageRight();
            }
            else if (InputManager.GetAxisRaw(Axis.LeftHorizontal) <= .5f)
            {
                // Only a frame back under the threshold clears the flag, so the stick must come
                // back before the next page.
                rightToggled = false;
            }
            if (InputManager.GetAxisRaw(Axis.LeftHorizontal) < -.5f && !leftToggled)
            {
                leftToggled = true;
                myPageManager.PageLeft();
            }
            else if (InputManager.GetAxisRaw(Axis.LeftHorizontal) >= -.5f)
            {
                leftToggled = false;
            }
        }
        else
        {
            // wasActive is never cleared, so after the first open every inactive frame recomputes
            // previousPage from the page last shown.
            if (wasActive)
            {
                previousPage = myPageManager.pIndex + 1;
            }
            // CloseJournal is called on every inactive frame, including before the journal was
            // ever opened.
            myPageManager.CloseJournal();
        }
    }
}
