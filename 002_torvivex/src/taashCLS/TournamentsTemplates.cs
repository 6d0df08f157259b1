namespace torvivex.taashCLS
{
    /// <summary>
    /// A tournament template (a tournament that repeats on a schedule); the lobby's list shows the
    /// server's MTTTable rows.
    /// </summary>
    public class TournamentsTemplates
    {
    }
}
