namespace torvivex.Models
{
    /// <summary>
    /// One row of the table statistics: a player's buy-in and winnings, or a watcher.
    /// </summary>
    public class TableResult
    {
        public string PlayerName { get; set; }
        public double BuyIn { get; set; }
        public double Winnings { get; set; }
        public string PlayerImageURL { get; set; }
    }
}
