/// <summary>
/// The social scanner UI with its enter and friend actions.
/// </summary>
public enum EnumSocialScan
{
    UI_Social_Scanner,
    Enter,
    Friend
}
