namespace torvivex.taashCLS
{
    /// <summary>
    /// The lobby's global settings from the server; this app's server sends none.
    /// </summary>
    public class Globals
    {
    }
}
