/*
 * A plain List of PayoutData rows, whose fields match RunningTourneyInfoPrize but form a separate
 * type.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyPayoutData : List<PayoutData>
    {
    }
    public class PayoutData
    {
        public string Rank { get; set; }
        public string PayoutPercentage { get; set; }
        public string Payout { get; set; }
        public string Rnk { get; set; }
        public string AwardType { get; set; }
        public string TicketValue { get; set; }
    }
}
