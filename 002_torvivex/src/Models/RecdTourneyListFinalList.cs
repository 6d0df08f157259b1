/*
 * Groups five list models (top info, ranking, prizes, tables and blinds) so one object holds all
 * five sections of a tourney's details.
 */
namespace torvivex.Models
{
    public class RecdTourneyListFinalList
    {
        public TourneyListTopInfo objTourneyListTopInfo { get; set; }
        public TourneyListRanking objTourneyListRanking { get; set; }
        public TourneyListPrize objTourneyListPrize { get; set; }
        public TourneyListTables objTourneyListTables { get; set; }
        public TourneyListBlinds objTourneyListBlinds { get; set; }
    }
}
