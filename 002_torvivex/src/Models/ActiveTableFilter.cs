/*
 * Plain data holder for a skin id and a player name.
 */
namespace torvivex.Models
{
    public class ActiveTableFilter
    {
        public int SkinId { get; set; }
        public string PlayerName { get; set; }
    }
}
