namespace torvivex.taashCLS
{
    /// <summary>
    /// A message shown to every player online; this app's server sends none.
    /// </summary>
    public class OnlineMessage
    {
    }
}
