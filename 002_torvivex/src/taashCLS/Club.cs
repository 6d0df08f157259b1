namespace torvivex.taashCLS
{
    /// <summary>
    /// A club the player belongs to; this app has no clubs.
    /// </summary>
    public class Club
    {
    }
}
