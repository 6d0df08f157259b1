/*
 * Pairs a RingTableList, TeenPattiGameTables, with player and table counts.
 */
namespace torvivex.Models
{
    public class RingTables
    {
        public RingTableList TeenPattiGameTables { get; set; }
        public int OnlinePlayer { get; set; }
        public int TableCount { get; set; }
    }
}
