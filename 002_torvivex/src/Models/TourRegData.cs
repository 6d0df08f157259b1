/*
 * Holds a tournament's registration terms: type, limits, entry fee, seats, chips, state, ticket
 * options, tourney-chip and VIP-point options, and bounty settings. Every field is a string,
 * including counts, amounts and flag-like options such as AcceptTicket, so callers must parse or
 * compare text.
 */
namespace torvivex.Models
{
    public class TourRegData
    {
        public string TournamentType { get; set; }
        public string MinLimit { get; set; }
        public string EntryFees { get; set; }
        public string MoneyType { get; set; }
        public string TotalSeats { get; set; }
        public string BonusTime { get; set; }
        public string Chips { get; set; }
        public string State { get; set; }
        public string REGALWD { get; set; }
        public string REGCNT { get; set; }
        public string AcceptTicket { get; set; }
        public string WithOutTicket { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
        public string ViewStatus { get; set; }
        public string AllowWithTourneyChips { get; set; }
        public string AllowWithVIPPoints { get; set; }
        public string TourneyChips { get; set; }
        public string VIPPoints { get; set; }
        /// <summary>
        /// The five Bounty fields group bounty settings, and BountyFee and BountyPool are text, not
        /// numbers.
        /// </summary>
        public string BountyType { get; set; }
        public string BountyFee { get; set; }
        public string BountyPlayer { get; set; }
        public string BountyDesc { get; set; }
        public string BountyPool { get; set; }
    }
}
