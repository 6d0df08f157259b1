namespace torvivex.Models
{
    /// <summary>
    /// A favourite game of the player: FavName is the server's key of the variant (e.g.
    /// "Omaha=O5-"), FavNameClone its short name (e.g. "Omaha5").
    /// </summary>
    public class FavouriteGame
    {
        public string FavName { get; set; }
        public string FavNameClone { get; set; }
    }
}
