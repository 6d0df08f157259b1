/*
 * Holds the strings shown in the running tournament's summary block. It has no logic, so every
 * number arrives already formatted as text and nothing here parses or checks it.
 */
namespace torvivex.Models
{
    /// <summary>
    /// The top summary block of the running tournament info. Every field is a string for display.
    /// </summary>
    public class RunningTourneyTopInfo
    {
        public string GameID { get; set; }
        public string TourneyID { get; set; }
        public string MyPosition { get; set; }
        public string LevelChangeTime { get; set; }
        public string LevelNo { get; set; }
        public string Entries { get; set; }
        public string CurrentLevel { get; set; }
        public string LateReg { get; set; }
        public string PrizePool { get; set; }
        public string NextLevel { get; set; }
        public string TourneyRunningTime { get; set; }
        public string AvgStack { get; set; }
        public string LargestStack { get; set; }
        public string SmallestStack { get; set; }
        /// <summary>
        /// TotalBuyIns, Rebuys and AddOns are separate fields, and nothing here adds them together.
        /// </summary>
        public string TotalBuyIns { get; set; }
        public string Rebuys { get; set; }
        public string AddOns { get; set; }
    }
}
