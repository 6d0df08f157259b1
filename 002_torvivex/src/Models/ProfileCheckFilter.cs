namespace torvivex.Models
{
    /// <summary>
    /// A yes/no question about the player (checkPruductPrice: the product price ID;
    /// ShowTournamentGlobalADMIN: the tournament ID).
    /// </summary>
    public class ProfileCheckFilter
    {
        public int SkinId { get; set; }
        public string Nickname { get; set; }
        public int ID { get; set; }
    }
}
