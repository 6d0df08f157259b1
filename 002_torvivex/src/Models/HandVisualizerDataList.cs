namespace torvivex.Models
{
    /// <summary>
    /// One hand the hand replayer's search found: its id, the winner (or winners), the pot and the
    /// winning cards as a comma-separated list of card numbers such as "12,25,38".
    /// </summary>
    public class HandVisualizerDataList
    {
        public long HandID { get; set; }
        public string WinnerName { get; set; }
        public double PotValue { get; set; }
        public string WinnerCards { get; set; }
    }
}
