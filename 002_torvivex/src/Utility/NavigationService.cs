using torvivex.Views.Lobby;
using Xamarin.Forms;

namespace torvivex.Utility
{
    /// <summary>
    /// Page navigation; also the sender of MSG_GM_REFRESH, which asks the lobby to refresh its tables.
    /// </summary>
    public class NavigationService
    {
        /// <summary>
        /// The lobby page on screen, which the table-list refresh updates.
        /// </summary>
        public static NewGameLobby CurrentLobbyPage;

        public static void NavigateModal(Page ObjPage)
        {
            Application.Current.MainPage.Navigation.PushModalAsync(ObjPage);
        }
    }
}
