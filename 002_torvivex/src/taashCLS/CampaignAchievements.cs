namespace torvivex.taashCLS
{
    /// <summary>
    /// The player's progress in a campaign; this app's server sends none.
    /// </summary>
    public class CampaignAchievements
    {
    }
}
