/*
 * Pairs an MTTTableList with online player and table counts.
 */
namespace torvivex.Models
{
    public class MTTTables
    {
        public MTTTableList MTTGameTables { get; set; }
        public int OnlinePlayer { get; set; }
        public int TableCount { get; set; }
    }
}
