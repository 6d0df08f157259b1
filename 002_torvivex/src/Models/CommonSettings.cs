/*
 * Groups five club settings, all doubles, including diamond prices, a chips-per-diamond rate and a
 * send-out commission percentage.
 */
namespace torvivex.Models
{
    public class CommonSettings
    {
        public double ClubSendOutCommPer { get; set; }
        public double DiamondCreateClub { get; set; }
        public double DiamondChangeClubName { get; set; }
        public double ClubChipsPerDiamond { get; set; }
        public double ClubAddChipsMaxPlayerLimit { get; set; }
    }
}
