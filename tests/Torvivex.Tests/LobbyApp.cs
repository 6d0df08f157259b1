using System;
using System.Linq;
using Rg.Plugins.Popup.Services;
using torvivex;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.Lobby;
using TorvivexPhone;
using Xamarin.Forms;

namespace Torvivex.Tests
{
    /// <summary>
    /// Starts the app as the phone does, signed in as player@test, and waits for the lobby's tables.
    /// </summary>
    public static class LobbyApp
    {
        public static NewGameLobby Start(StandIns standIns)
        {
            Phone.Run(() =>
            {
                ((Application.Current?.MainPage as NavigationPage)?.RootPage as IDisposable)?.Dispose();
                if (Application.Current is App && ModCommon.IsUserLogin)
                    ModCommon.UnsubscribeMessage();
                ModCommon.ActiveGameList.Clear();
                LobbyFilters.GameVariant = "All Variants";
                LobbyFilters.b_HideFullTbl = LobbyFilters.b_HideEmptyTbl = false;
                LobbyFilters.l_GameSpeed.Clear();
                LobbyFilters.l_LimitType.Clear();
                ModCommon.IsGameTableOpen = false;
                PopupNavigation.Instance.PopAllAsync();
            });
            ModCommon.MainAPIService_URL = standIns.Server.ApiBase;
            SettingsImplementationChanges.UserEmail = "player@test";
            SettingsImplementationChanges.Password = "secret";
            Phone.Run(() => Screen.Launch(new App()));
            NewGameLobby lobby = null;
            StandIns.Eventually(() => (lobby = (Application.Current.MainPage as NavigationPage)?.RootPage as NewGameLobby) != null);
            StandIns.Eventually(() => Render().Contains("Royal Boot 10") && Render().Contains("Chips: 10000"));
            return lobby;
        }

        public static string Render()
        {
            string text = null;
            Phone.Run(() => text = Screen.Render());
            return text;
        }

        /// <summary>
        /// A touch on the screen, then the main thread's queued work.
        /// </summary>
        public static void Do(Action touch)
        {
            Phone.Run(touch);
            Phone.Flush();
        }

        /// <summary>
        /// The screen line after the one that names the element: its first child.
        /// </summary>
        public static string LineAfter(string name)
        {
            string[] lines = Render().Split('\n');
            int index = Array.FindIndex(lines, l => l.Contains(" " + name));
            return lines[index + 1];
        }


        /// <summary>Covers the page on top with another and goes back to it, so it is shown again.</summary>
        public static void ShowAgain()
        {
            Phone.Run(() => Application.Current.MainPage.Navigation.PushAsync(new ContentPage()));
            Phone.Flush();
            Phone.Run(() => Application.Current.MainPage.Navigation.PopAsync());
            Phone.Flush();
        }

        public static string LastRequest(StandIns standIns, string api)
        {
            return standIns.Server.ApiRequests.LastOrDefault(r => r.StartsWith(api + " "));
        }
    }
}
