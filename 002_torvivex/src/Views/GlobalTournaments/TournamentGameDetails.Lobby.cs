using Xamarin.Forms;

namespace torvivex.Views.GlobalTournaments
{
    /// <summary>
    /// The tournament details page as far as the tournament lobby opens it (its constructor). The
    /// page itself (TournamentGameDetails*.cs) is written in its own change; when it comes into
    /// the build this file goes.
    /// </summary>
    public partial class TournamentGameDetails : ContentPage
    {
        public TournamentGameDetails(bool _IsPlayerSeated, int _TSeatNo, int _ByPlayerSeatNo, string _NumberOfChip, Page _Tpage)
        {
        }
    }
}
