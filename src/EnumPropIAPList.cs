/// <summary>
/// The prop wall UI with its enter, purchase and no actions.
/// </summary>
public enum EnumPropIAPList
{
    UI_PropWall,
    Enter,
    Purchase,
    No
}
