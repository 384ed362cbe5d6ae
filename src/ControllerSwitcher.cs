using UnityEngine;

public class ControllerSwitcher : MonoBehaviour
{
    public static ControllerSwitcher controllerSwitcherSingleton;
    private bool firstPersonActive;

    /// <summary>
    /// Set by the game when the view switches to or from first person.
    /// </summary>
    public bool FirstPersonActive
    {
        get
        {
            return firstPersonActive;
        }
        set
        {
            firstPersonActive = value;
        }
    }

    void Awake()
    {
        controllerSwitcherSingleton = this;
    }
}
