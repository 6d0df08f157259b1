namespace torvivex.taashCLS
{
    /// <summary>
    /// The player's profile as the tournament lobby holds it.
    /// </summary>
    public class PlayerProfile
    {
    }
}
