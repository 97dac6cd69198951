namespace SolvoVik.Utilities.Analytics
{
    /// <summary>
    /// The state of a progression event (a story step started or completed).
    /// </summary>
    public enum ProgressionStatus
    {
        Start,
        Complete
    }
}
