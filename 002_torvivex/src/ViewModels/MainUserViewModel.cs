using torvivex.Helpers.SocketHelpers;
using torvivex.Models;

namespace torvivex.ViewModels
{
    /// <summary>
    /// The signed-in player and the main (lobby) socket of the session.
    /// </summary>
    public class MainUserViewModel : ChangePropertyClass
    {
        public string UserEmail { get; set; }
        public bool IsFreeChipPopupClosed { get; set; }
        public AsyncSocketClient objAsyncSocketClient { get; set; } = new AsyncSocketClient();
    }
}
