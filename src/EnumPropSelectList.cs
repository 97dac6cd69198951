/// <summary>
/// The room prop and its select action.
/// </summary>
public enum EnumPropSelectList
{
    Room_Prop,
    Select
}
