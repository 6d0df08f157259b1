/*
 * Identifies a player and tournament by skin, tour id, name and user id.
 */
namespace torvivex.Models
{
    public class TournamentRegStatusFilter
    {
        public int SkinID { get; set; }
        public int TourID { get; set; }
        public string PlayerName { get; set; }
        public long UserId { get; set; }
    }
}
