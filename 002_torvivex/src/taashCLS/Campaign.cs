namespace torvivex.taashCLS
{
    /// <summary>
    /// An online campaign (a promotion the lobby may show); this app's server sends none.
    /// </summary>
    public class Campaign
    {
    }
}
