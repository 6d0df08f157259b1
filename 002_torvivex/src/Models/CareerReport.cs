namespace torvivex.Models
{
    /// <summary>
    /// One session of the player's career report: when it started, its id, the hands played and
    /// the chips won (positive) or lost (negative).
    /// </summary>
    public class CareerReport
    {
        public string StartDate { get; set; }
        public string Sessionid { get; set; }
        public int HandsCount { get; set; }
        public double Balance { get; set; }
    }
}
