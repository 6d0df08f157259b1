namespace torvivex.taashCLS
{
    /// <summary>
    /// A membership plan the player can buy, from GetEligiblePlan.
    /// </summary>
    public class Plans
    {
    }
}
