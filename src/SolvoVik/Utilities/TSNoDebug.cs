namespace SolvoVik.Utilities
{
    /// <summary>
    /// Stands in for Debug where a file turns its logging off (using Debug = TSNoDebug).
    /// </summary>
    public static class TSNoDebug
    {
        public static void Log(object message)
        {
        }
    }
}
