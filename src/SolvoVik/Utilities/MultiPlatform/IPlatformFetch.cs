namespace SolvoVik.Utilities.MultiPlatform
{
    /// <summary>
    /// Tells which platform (device kind) the game runs on.
    /// </summary>
    public interface IPlatformFetch
    {
        EnumPlatform GetPlatform();
    }
}
