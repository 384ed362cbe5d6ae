/*
 * Maps abstract Button and Axis values to Unity input, read from a joystick or from keyboard and
 * mouse depending on UseKeyboardInput. Buttons are read as a KeyCode offset from JoystickButton0,
 * and joystick axes by enum name plus the "_WIN" suffix. The gameplay getters use one source or
 * the other, while the Menu getters check the joystick and the keyboard together. In keyboard
 * mode, button A depends on ControllerSwitcher's first-person state.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    /// <summary>
    /// Base code for buttons on any joystick; adding an offset picks a button, so offset 3 reads
    /// JoystickButton3. This only works if each Button's integer value equals the controller's
    /// button number.
    /// </summary>
    private const int AnyPlayerVal = (int)KeyCode.JoystickButton0; 
	private const int SpecificPlayerVal = (int)KeyCode.Joystick1Button0;
	private const string INPUT_SUFFIX = "_WIN";
	private static bool useKeyboardInput = false;


   	public static bool UseKeyboardInput
	{
		get
		{
			return useKeyboardInput;
		}
		set
		{
			useKeyboardInput = value;
		}
	}

    void Update()
    {
		// Logs, on each frame, every held button among JoystickButton0 to JoystickButton19, with
		// its offset and KeyCode name.
		for (int i = 0; i < 20; ++i)
		{
			if (Input.GetKey ((KeyCode)AnyPlayerVal + i))
			{
				Debug.Log("ButtonVal: " + i + " - " + (KeyCode)(AnyPlayerVal + i));
			}
		}
    }

    public static bool GetButton(Button button)
    {
		// With keyboard input off, the joystick is the only source and no keys are checked.
		if (!useKeyboardInput)
		{
			return Input.GetKey((KeyCode)AnyPlayerVal + (int)button);
		}
		switch (button)
		{
		case Button.A:
			// In keyboard mode, A is Space in first-person and Up or W otherwise, so
			// controllerSwitcherSingleton must be set.
			if (ControllerSwitcher.controllerSwitcherSingleton.FirstPersonActive)
			{
				return Input.GetKey(KeyCode.Space);
			}
			else
			{
				return Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W);
			}
		case Button.B: 
			return Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S);
		case Button.X: 
			return Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.E);
		case Button.Y: 
			return Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.Q);
		// Any other button, START included, reads as not held in keyboard mode; of the keyboard
		// getters, only GetButtonDown maps START (to Escape).
		default:
			return false;
		}
    }

    public static bool GetMenuButton(Button button)
    {
        // Menu getters ignore UseKeyboardInput: a held joystick button wins, otherwise the
        // keyboard mapping is checked, with Return serving both A and START.
        if (Input.GetKey((KeyCode)AnyPlayerVal + (int)button))
        {
            return true;
        }
        switch (button)
        {
            case Button.A:
                return Input.GetKey(KeyCode.Return);
            case Button.B:
                return Input.GetKey(KeyCode.Escape);
            case Button.START:
                return Input.GetKey(KeyCode.Return);
            default:
                return false;
        }
    }

    public static bool GetButtonDown(Button button)
    {
		if (!useKeyboardInput)
		{
			return Input.GetKeyDown((KeyCode)AnyPlayerVal + (int)button);
		}
		switch (button)
		{
		case Button.A:
			if (ControllerSwitcher.controllerSwitcherSingleton.FirstPersonActive)
			{
				return Input.GetKeyDown(KeyCode.Space);
			}
			else
			{
				return Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W);
			}
		case Button.B: 
			return Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S);
		case Button.X: 
			return Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.E);
		case Button.Y: 
			return Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.Q);
		case Button.START: 
			return Input.GetKeyDown(KeyCode.Escape);
		default:
			return false;
		}
    }

    public static bool GetMenuButtonDown(Button button)
    {
        if (Input.GetKeyDown((KeyCode)AnyPlayerVal + (int)button))
        {
            return true;
        }
        switch (button)
        {
            case Button.A:
                return Input.GetKeyDown(KeyCode.Return);
            case Button.B:
                return Input.GetKeyDown(KeyCode.Escape);
            case Button.START:
                return Input.GetKeyDown(KeyCode.Return);
            default:
                return false;
        }
    }

    public static bool GetButtonUp(Button button)
    {
		if (!useKeyboardInput)
		{
			return Input.GetKeyUp((KeyCode)AnyPlayerVal + (int)button);
		}
		switch (button)
		{
		case Button.A:
			if (ControllerSwitcher.controllerSwitcherSingleton.FirstPersonActive)
			{
				return Input.GetKeyUp(KeyCode.Space);
			}
			else
			{
				return Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.W);
			}
		case Button.B: 
			return Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.S);
		case Button.X: 
			return Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.E);
		case Button.Y: 
			return Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.Q);
		default:
			return false;
		}
    }

    public static float GetAxis(Axis axis)
    {
		if (!useKeyboardInput)
		{
			// The suffix is appended to the enum name, so Axis.LeftHorizontal reads the Input
			// Manager axis "LeftHorizontal_WIN", which must be defined.
			return Input.GetAxis(axis.ToString() + INPUT_SUFFIX);
		}
		switch (axis)
		{
		case Axis.LeftHorizontal: 
			return Input.GetAxis("Horizontal");
		case Axis.LeftVertical: 
			return Input.GetAxis("Vertical");
		case Axis.RightHorizontal: 
			return Input.GetAxis("Mouse X");
		case Axis.RightVertical: 
			return Input.GetAxis("Mouse Y");
		case Axis.RightTrigger: 
			// The trigger is 1 while Space is held and 0 otherwise; unmapped axes give 0.
			return Input.GetKey(KeyCode.Space) ? 1 : 0;
		default:
			return 0;
		}
    }


    public static float GetMenuAxis(Axis axis)
    {
        switch (axis)
        {
            case Axis.LeftHorizontal:
                // Keyboard and stick add up unclamped: D alone gives 1, D and A together cancel to
                // 0, and D with the stick at 0.8 gives 1.8.
                return (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D) ? 1f : 0f) +
                        (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A) ? -1f : 0f) +
                        Input.GetAxis(axis.ToString() + INPUT_SUFFIX);
            case Axis.LeftVertical:
                return (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W) ? 1f : 0f) +
                        (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S) ? -1f : 0f) +
                        Input.GetAxis(axis.ToString() + INPUT_SUFFIX);
            default:
                // Other axes read only the raw joystick axis, in either input mode.
                return Input.GetAxisRaw(axis.ToString() + INPUT_SUFFIX);
        }
    }

    public static float GetAxisRaw(Axis axis)
    {
		if (!useKeyboardInput)
		{
			// Same mapping as GetAxis but without Unity's smoothing, so keyboard axes jump
			// straight to -1, 0 or 1.
			return Input.GetAxisRaw(axis.ToString() + INPUT_SUFFIX);
		}
		switch (axis)
		{
		case Axis.LeftHorizontal: 
			return Input.GetAxisRaw("Horizontal");
		case Axis.LeftVertical: 
			return Input.GetAxisRaw("Vertical");
		case Axis.RightHorizontal: 
			return Input.GetAxisRaw("Mouse X");
		case Axis.RightVertical: 
			return Input.GetAxisRaw("Mouse Y");
		case Axis.RightTrigger: 
			return Input.GetKey(KeyCode.Space) ? 1 : 0;
		default:
			return 0;
		}
    }
}
