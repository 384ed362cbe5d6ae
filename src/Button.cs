/// <summary>
/// Each value is the pad's joystick button number on Windows.
/// </summary>
public enum Button
{
    A = 0, B = 1, X = 2, Y = 3, START = 7
}
