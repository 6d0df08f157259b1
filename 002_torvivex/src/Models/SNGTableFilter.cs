/*
 * Holds filter criteria where GameSpeed, Limit, TourStatus and GameTableType are arrays of chosen
 * values; the rest, including SkinID and IsDoubleUpFlag, are single strings.
 */
namespace torvivex.Models
{
    public class SNGTableFilter
    {
        public string[] GameSpeed { get; set; }
        public string[] Limit { get; set; }
        public string HE { get; set; }
        public string HF { get; set; }
        public string SkinID { get; set; }
        public string TableType { get; set; }
        public string[] TourStatus { get; set; }
        public string PVT { get; set; }
        public string IsDoubleUpFlag { get; set; }
        public string[] GameTableType { get; set; }

    }
}
