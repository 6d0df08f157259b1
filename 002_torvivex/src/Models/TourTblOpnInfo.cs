/*
 * Combines a tournament's id and name with one table's id and name, game details, and an IP
 * address with an int Port; Maxplayers stays a string.
 */
namespace torvivex.Models
{
    public class TourTblOpnInfo
    {
        public int TournamentID { get; set; }
        public string TournamentName { get; set; }
        public string TableName { get; set; }
        public string tableid { get; set; }
        public string MoneyType { get; set; }
        public string GameID { get; set; }
        public string Limit { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }
        public string TournamentType { get; set; }
        public string GameType { get; set; }

        public string Maxplayers { get; set; }
    }
}
