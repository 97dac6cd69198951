/// <summary>
/// Story report kinds; NOTE is the only one, so it is also the default.
/// </summary>
public enum EnumStoryReportType
{
    NOTE
}
