using torvivex.Models;

namespace torvivex.ResourceWrapper
{
    /// <summary>
    /// A row of the running-tournaments popup (ModCommon.RunningTourneyList): the tournament, its
    /// game-type icon and its tick box. The tick image notifies, so a tapped row redraws.
    /// </summary>
    public class AutoPopupTournamentClass : ChangePropertyClass
    {
        public string TournamentId { get; set; }
        public string TournamentName { get; set; }
        public string TournamentGameType { get; set; }

        bool _IsTourneyChecked;
        public bool IsTourneyChecked { get => _IsTourneyChecked; set => SetProperty(ref _IsTourneyChecked, value); }

        string _TournamentCheckBoxImage = "Tourney_TickOff";
        public string TournamentCheckBoxImage { get => _TournamentCheckBoxImage; set => SetProperty(ref _TournamentCheckBoxImage, value); }
    }
}
