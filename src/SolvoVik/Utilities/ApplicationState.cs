namespace SolvoVik.Utilities
{
    /// <summary>
    /// State shared by the library's singletons.
    /// </summary>
    internal static class ApplicationState
    {
        internal static bool isQuitting;
    }
}
