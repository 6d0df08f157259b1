/*
 * One table row: an int TableID, then name, player count and highest and lowest chip stacks as
 * strings.
 */
namespace torvivex.Models
{
    public class RunningTourneyInfoTables
    {
        public int TableID { get; set; }
        public string TableName { get; set; }
        public string Players { get; set; }
        public string MaxChips { get; set; }
        public string MinChips { get; set; }
    }
}
