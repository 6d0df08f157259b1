/*
 * One blind level row, with level number, blinds and ante all held as strings.
 */
namespace torvivex.Models
{
    public class RunningTourneyInfoBlinds
    {
        public string LevelNo { get; set; }
        public string SmallBlind { get; set; }
        public string BigBlind { get; set; }
        public string Ante { get; set; }
    }
}
