/// <summary>
/// The social collector UI with its enter and friend actions.
/// </summary>
public enum EnumSocialCollect
{
    UI_Social_Collector,
    Enter,
    Friend
}
