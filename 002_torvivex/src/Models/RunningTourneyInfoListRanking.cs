/*
 * One ranking row: rank, player name, chips and rebuy/add-on count, all strings.
 */
namespace torvivex.Models
{
    public class RunningTourneyInfoListRanking
    {
        public string PlayerRank { get; set; }
        public string PlayerName { get; set; }
        public string Chips { get; set; }
        public string RebuyAddonCount { get; set; }
    }
}
