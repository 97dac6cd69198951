/*
 * Categories for analytics events; the twelve members take the numbers 0 to 11 in the order they
 * are declared.
 */
namespace SolvoVik.Utilities.Analytics
{
    /// <summary>
    /// Analytics event categories.
    /// </summary>
    public enum EnumAnalytic
    {
        Game,
        MenuButton,
        RoomButton,
        SpaceButton,
        SpaceEvents,
        Scan,
        Database,
        SubMission,
        Talk,
        Option,
        AboutUs,
        IAP
    }
}
