/// <summary>
/// Two entries: the game notification and Guide3.
/// </summary>
public enum EnumGameNotificationList
{
    Game_Notification,
    Guide3
}
