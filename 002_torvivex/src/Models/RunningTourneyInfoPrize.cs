/*
 * One prize row with rank, payout percentage and amount, award type and ticket value; Rnk is kept
 * as its own string next to Rank.
 */
namespace torvivex.Models
{
    public class RunningTourneyInfoPrize
    {
        public string Rank { get; set; }
        public string PayoutPercentage { get; set; }
        public string Payout { get; set; }
        public string Rnk { get; set; }
        public string AwardType { get; set; }
        public string TicketValue { get; set; }
    }
}
