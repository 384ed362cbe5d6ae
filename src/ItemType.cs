/// <summary>
/// Five items; each name is also its key in the saved game.
/// </summary>
public enum ItemType
{
    Anchor, Dyanmite, Mast, Parachute, Rope
}
