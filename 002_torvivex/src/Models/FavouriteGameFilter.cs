namespace torvivex.Models
{
    /// <summary>
    /// The favourite cash-game variant SetCOBO saves for the player; FavOption1 and FavOption2 are
    /// sent as the caller gives them.
    /// </summary>
    public class FavouriteGameFilter
    {
        public int SkinId { get; set; }
        public string Nickname { get; set; }
        public string FavName { get; set; }
        public string FavNameClone { get; set; }
        public string FavOption1 { get; set; }
        public string FavOption2 { get; set; }
    }
}
