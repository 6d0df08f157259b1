/*
 * Identifies a tournament, player and skin, plus GenericTKT and SpecificTKT strings and a long
 * UserId.
 */
namespace torvivex.Models
{
    public class TourneyTKTListFilter
    {
        public string TourId { get; set; }
        public string LoginName { get; set; }
        public string SkinID { get; set; }
        public string GenericTKT { get; set; }
        public string SpecificTKT { get; set; }
        public long UserId { get; set; }
    }
}
