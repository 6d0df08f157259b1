namespace torvivex.taashCLS
{
    /// <summary>
    /// The live update of the online campaigns in the tournament lobby. This app's server sends no
    /// campaigns, so there is nothing to update and nothing to stop when the page closes.
    /// </summary>
    public class UpdateCampaignlive
    {
        public void Isclosedthepage()
        {
        }
    }
}
