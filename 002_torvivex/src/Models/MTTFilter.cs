/*
 * Holds filter criteria: GameSpeed, Limit, TourType and TourStatus are arrays, so several values
 * can be chosen at once, and the rest are single strings plus a long UserId; SkinID is a string
 * here, unlike the int skin ids in other filters.
 */
namespace torvivex.Models
{
    public class MTTFilter
    {
        public string[] GameSpeed { get; set; }
        public string[] Limit { get; set; }
        public string[] TourType { get; set; }
        public string[] TourStatus { get; set; }
        public string TableType { get; set; }
        public string IsReEntryFlag { get; set; }
        public string PVT{ get; set; }
        public string LR { get; set; }
        public string HE { get; set; }
        public string HF { get; set; }
        public long UserId { get; set; }
        public string SkinID { get; set; }
    }
}
