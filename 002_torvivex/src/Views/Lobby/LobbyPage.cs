/*
 * A content page with no members or content of its own.
 */
using Xamarin.Forms;

namespace torvivex.Views.Lobby
{
    public class LobbyPage : ContentPage
    {
    }
}
