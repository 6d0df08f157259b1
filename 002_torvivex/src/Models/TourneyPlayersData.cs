/*
 * A plain List of player rows for a tournament, each holding rank, name, chips, payout, ticket and
 * bounty values as strings.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyPlayersData : List<TPlayerData>
    {
    }
    public class TPlayerData
    {
        public string Sr { get; set; }
        public string Players { get; set; }
        public string Chips { get; set; }
        public string Payout { get; set; }
        public string Ticket { get; set; }
        public string TicketPayout
        {
            get
            {
                // Concatenates both values to test them together, so "-" is returned only when
                // both are null or empty; PayoutValue "500" and TicketValue "" give "500  " with
                // two trailing spaces.
                if (!string.IsNullOrEmpty($"{PayoutValue}{TicketValue}"))
                {
                    return $"{ PayoutValue}  {TicketValue}";
                }
                return "-";
            }
        }
        public string PayoutValue { get; set; }
        public string TicketValue { get; set; }
        public string ProfileImageURL { get; set; }
        public string Bounty { get; set; }
        public long TableId { get; set; }
        public bool IsBounty { get; set; }
        public string ShowTableId { get; set; }

    }
}
