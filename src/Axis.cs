/// <summary>
/// Five axes the game reads: both sticks' two directions and the right trigger.
/// </summary>
public enum Axis
{
    LeftHorizontal, LeftVertical, RightHorizontal, RightVertical, RightTrigger
}
