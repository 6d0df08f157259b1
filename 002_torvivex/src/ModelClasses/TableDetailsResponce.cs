using torvivex.Models;

namespace torvivex.ModelClasses
{
    /// <summary>
    /// The server's answer to GetTableDetails: the player's tournament table (id, players, level,
    /// blinds), the tournament's status, and the payouts, players and tables the details page lists.
    /// </summary>
    public class TableDetailsResponce
    {
        /// <summary>
        /// 1 while the tournament is running: the page then opens the table view on its own.
        /// </summary>
        public int StatusId { get; set; }
        public string TableID { get; set; }
        /// <summary>
        /// "running - total", e.g. "12 - 40".
        /// </summary>
        public string RunningPlayerCount { get; set; }
        public string CurrentLevel { get; set; }
        public string NextLevel { get; set; }
        public string SmallBlind { get; set; }
        public string BigBlind { get; set; }
        public string Cnt { get; set; }
        public TourneyPlayersData PlayerDetails { get; set; }
        public TourneyPayoutData PayoutDetails { get; set; }
        public TourneyTablesData TableDetails { get; set; }
    }
}
