namespace torvivex.taashCLS
{
    /// <summary>
    /// The live update of the campaigns the player booked in the tournament lobby. This app's
    /// server sends no
    /// campaigns, so there is nothing to update and nothing to stop when the page closes.
    /// </summary>
    public class UpdateBookedCampaignLive
    {
        public void Isclosedthepage()
        {
        }
    }
}
