/*
 * Serializable record for one story report entry: its type, story id, and strings such as avatar,
 * item, dialoguer, locKey, event names and animations, defaulting to empty.
 */
using System;

[Serializable]
public class StoryReportData
{
    public EnumStoryReportType type;
    public string storyId = string.Empty;
    public string avatar = string.Empty;
    public string item = string.Empty;
    public string dialoguer = string.Empty;
    public string locKey = string.Empty;
    public string triggerEvent = string.Empty;
    public string eventId = string.Empty;
    public string heroAni = string.Empty;
    public string heroineAni = string.Empty;
}
