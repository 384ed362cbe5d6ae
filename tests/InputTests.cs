/*
 * Builds the Hub scene with pad input before each test and checks how InputManager maps Button and
 * Axis values onto keys and named axes, for pad, keyboard, menus and the per-frame log. Input's
 * key sets and axes are static, so each test releases what it pressed and resets the axes it set.
 */
using UnityEngine;
using Xunit;

public class InputTests
{
    public InputTests()
    {
        Scene.Start("Hub");
        InputManager.UseKeyboardInput = false;
    }

    [Fact]
    public void PadButtonsAreTheJoystickButtonOfTheirNumber()
    {
        // START is 7, so it reads JoystickButton7; a press counts as down only until the frame
        // ends.
        Input.Press(KeyCode.JoystickButton7);
        Assert.True(InputManager.GetButtonDown(Button.START));
        Assert.False(InputManager.GetButtonDown(Button.A));
        Scene.Run(1 / 60f);
        Assert.True(InputManager.GetButton(Button.START));
        Assert.False(InputManager.GetButtonDown(Button.START));
        // Release marks the button up at once, before any frame.
        Input.Release(KeyCode.JoystickButton7);
        Assert.True(InputManager.GetButtonUp(Button.START));
        Assert.False(InputManager.GetButton(Button.START));
    }

    [Fact]
    public void KeyboardButtonsFollowTheViewForAAndEscapeForAStartPress()
    {
        InputManager.UseKeyboardInput = true;
        Input.Press(KeyCode.W);
        Assert.True(InputManager.GetButton(Button.A));
        // In first person W no longer counts as A, so no A press is seen; Space is A instead.
        ControllerSwitcher.controllerSwitcherSingleton.FirstPersonActive = true;
        Assert.False(InputManager.GetButtonDown(Button.A));
        Input.Press(KeyCode.Space);
        Assert.True(InputManager.GetButtonDown(Button.A));
        Input.Press(KeyCode.E);
        Input.Press(KeyCode.Escape);
        Assert.True(InputManager.GetButton(Button.X));
        // Escape gives a START press but never a held START, and E counts as X.
        Assert.True(InputManager.GetButtonDown(Button.START));
        Assert.False(InputManager.GetButton(Button.START));
        // With keyboard input on, pad buttons are not read.
        Input.Press(KeyCode.JoystickButton1);
        Assert.False(InputManager.GetButton(Button.B));
        foreach (KeyCode key in new KeyCode[] { KeyCode.W, KeyCode.Space, KeyCode.E, KeyCode.Escape, KeyCode.JoystickButton1 })
        {
            Input.Release(key);
        }
        Assert.True(InputManager.GetButtonUp(Button.A));
    }

    [Fact]
    public void MenuButtonsReadPadAndKeysTogether()
    {
        InputManager.UseKeyboardInput = true;
        Input.Press(KeyCode.JoystickButton1);
        Input.Press(KeyCode.Return);
        // Menu buttons read both: pad B counts, and Return counts as START and as A.
        Assert.True(InputManager.GetMenuButton(Button.B));
        Assert.True(InputManager.GetMenuButtonDown(Button.START));
        Assert.True(InputManager.GetMenuButton(Button.A));
        Assert.False(InputManager.GetMenuButton(Button.Y));
        Input.Release(KeyCode.JoystickButton1);
        Input.Release(KeyCode.Return);
    }

    [Fact]
    public void GameAxesArePadAxesOrKeyboardAndMouse()
    {
        Input.SetAxis("RightTrigger_WIN", .4f);
        Input.SetAxis("Mouse X", .3f);
        // Pad mode reads the axis name with _WIN added; the unset right stick reads 0.
        Assert.Equal(.4f, InputManager.GetAxis(Axis.RightTrigger));
        Assert.Equal(0f, InputManager.GetAxisRaw(Axis.RightHorizontal));
        InputManager.UseKeyboardInput = true;
        // Keyboard mode takes the right stick from Mouse X and the trigger from Space, ignoring
        // the pad's 0.4.
        Assert.Equal(.3f, InputManager.GetAxisRaw(Axis.RightHorizontal));
        Assert.Equal(0f, InputManager.GetAxis(Axis.RightTrigger));
        Input.Press(KeyCode.Space);
        Assert.Equal(1f, InputManager.GetAxis(Axis.RightTrigger));
        Input.Release(KeyCode.Space);
        Input.SetAxis("RightTrigger_WIN", 0f);
        Input.SetAxis("Mouse X", 0f);
    }

    [Fact]
    public void MenuAxesSumKeysAndPadUnclamped()
    {
        Input.SetAxis("LeftHorizontal_WIN", 1f);
        Input.Press(KeyCode.D);
        // Pad 1 plus D gives 2, unclamped; LeftArrow then takes one off to 1, and S alone gives -1
        // vertically.
        Assert.Equal(2f, InputManager.GetMenuAxis(Axis.LeftHorizontal));
        Input.Press(KeyCode.LeftArrow);
        Assert.Equal(1f, InputManager.GetMenuAxis(Axis.LeftHorizontal));
        Input.Press(KeyCode.S);
        Assert.Equal(-1f, InputManager.GetMenuAxis(Axis.LeftVertical));
        foreach (KeyCode key in new KeyCode[] { KeyCode.D, KeyCode.LeftArrow, KeyCode.S })
        {
            Input.Release(key);
        }
        Input.SetAxis("LeftHorizontal_WIN", 0f);
    }

    [Fact]
    public void UpdateLogsEachHeldPadButtonEveryFrame()
    {
        Input.Press(KeyCode.JoystickButton0);
        Input.Press(KeyCode.JoystickButton19);
        string heard = Scene.Heard(() => Scene.Run(2 / 60f));
        Input.Release(KeyCode.JoystickButton0);
        Input.Release(KeyCode.JoystickButton19);
        string frame = "ButtonVal: 0 - JoystickButton0\nButtonVal: 19 - JoystickButton19\n";
        // Each frame logs every held pad button, lowest number first, so two frames give the pair
        // twice.
        Assert.Equal(frame + frame, heard);
    }
}
