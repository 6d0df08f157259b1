/*
 * Holds the same kind of filter criteria as MTTFilter and adds PlayerName and a GameTableType
 * array; the re-entry flag is named isReEntryFlag here, so it serializes and binds under that
 * exact name, not IsReEntryFlag.
 */
namespace torvivex.Models
{
    public class MTTTableFilter
    {
        public string[] GameSpeed { get; set; }
        public string[] Limit { get; set; }
        public string[] TourType { get; set; }
        public string HE { get; set; }
        public string HF { get; set; }
        public string SkinID { get; set; }
        public string TableType { get; set; }
        public string[] TourStatus { get; set; }
        public string PVT { get; set; }
        public string LR { get; set; }
        public string isReEntryFlag { get; set; }
        public string PlayerName { get; set; }
        public string[] GameTableType { get; set; }
        public long UserId { get; set; }

    }
}
