/*
 * Pairs an SNGTableList, named STTGameTables, with player and table counts.
 */
namespace torvivex.Models
{
    public class SNGTables
    {
        public SNGTableList STTGameTables { get; set; }
        public int OnlinePlayer { get; set; }
        public int TableCount { get; set; }
    }
}
