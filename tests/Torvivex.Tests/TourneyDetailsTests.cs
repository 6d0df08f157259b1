using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rg.Plugins.Popup.Services;
using torvivex;
using torvivex.UtilityClasses;
using torvivex.Views.GlobalTournaments;
using TorvivexPhone;
using TorvivexServer;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The tournament details page opened over the lobby as the tournament lobby opens it: the
    /// table details from the server, the payouts, players and tables tabs, the player's table view
    /// and a table row opening the game table.
    /// </summary>
    [Collection("stand-ins")]
    public class TourneyDetailsTests
    {
        readonly StandIns standIns;

        public TourneyDetailsTests(StandIns standIns)
        {
            this.standIns = standIns;
            Start(standIns);
            // Popups left by an earlier test would otherwise stay on PopupNavigation's stack and
            // break the Single and Empty checks.
            Phone.Run(() => PopupNavigation.Instance.PopAllAsync());
        }

        static void OpenDetails(bool IsPlayerSeated = false)
        {
            Phone.Run(() => Application.Current.MainPage.Navigation.PushAsync(new TournamentGameDetails(IsPlayerSeated, 0, 0, "0", Application.Current.MainPage)));
        }

        static bool Shows(string text) => StandIns.Eventually(() => Render().Contains(text));

        static void CloseTableView()
        {
            // The table view opens by itself once the details load, so waiting for it also waits
            // for that load.
            Assert.True(Shows("== popup TournamentTables =="));
            Do(() => Screen.Tap("Close"));
        }

        [Fact]
        public void Details_ShowPayoutsPlayersAndTables_FromTheServer()
        {
            OpenDetails(IsPlayerSeated: true);
            CloseTableView();

            // The request body carries the seated flag given to the page, with a null PlayerId.
            Assert.Contains("GetTableDetails {\"PlayerId\":null,\"IsPlayerSeated\":true}", LastRequest(standIns, "GetTableDetails"));
            string screen = Render();
            Assert.Contains("== NavigationPage > TournamentGameDetails \"Tournament Details\" ==", screen);
            // The loading spinner is gone once the details are in.
            Assert.DoesNotContain("ProcessingRequests", screen);
            Assert.Contains("ListView PayoutList", screen);
            // The trailing newline, checked after dropping "\r", makes "50%" the label's whole
            // text.
            Assert.Contains("Label \"50%\"\n", screen.Replace("\r", ""));
            Assert.Contains("Label \"Sunday Freeroll\"", screen);
            // Payouts is the starting tab; the players list is not rendered until its tab is
            // tapped.
            Assert.DoesNotContain("PlayersList", screen);

            Do(() => Screen.Tap("PLAYERS"));
            screen = Render();
            Assert.DoesNotContain("PayoutList", screen);
            Assert.Contains("Label \"Kiran\"", screen);
            Assert.Contains("Label \"Payout : 5000  \"", screen);
            Assert.Contains("Label \"Ranking: 1\"", screen);
            Assert.Contains("Label \"Table ID : 7002\"", screen);
            Assert.Contains("Label \"Chips: 6400\"", screen);
            // A player with no payout shows "-".
            Assert.Contains("Label \"Payout : -\"", screen);
            Assert.DoesNotContain("Bounty", screen);

            Do(() => Screen.Tap("TABLES"));
            screen = Render();
            Assert.Contains("ListView TablesList", screen);
            Assert.Contains("Label \"7001\"", screen);
            Assert.Contains("Label \"4100 / 9200 \"", screen);
            Assert.Contains("Label \"Level 3\"", screen);
            // The seated marker shows on the player's own table only.
            Assert.Single(screen.Split('\n'), l => l.Contains("src=RunningTurney"));
        }

        [Fact]
        public void TableView_OpensOnce_WithTheTablesPlayersLevelAndBlinds_BackKeepsThePage_TheBackImageLeavesIt()
        {
            OpenDetails();

            Assert.True(Shows("== popup TournamentTables =="));
            Phone.Flush();
            // The flush comes first, so a second open that was still queued would be on the stack;
            // Single proves the view opened once.
            Assert.Single(PopupNavigation.Instance.PopupStack);
            string screen = Render();
            Assert.Contains("Label \"Table ID : 7001\"", screen);
            Assert.Contains("Label \"Running Players : 12\"", screen);
            Assert.Contains("Label \"Level : Level 3  Next Level : Level 4\"", screen);
            Assert.Contains("Label \"Blinds : 50 / 100\"", screen);
            // Row 3 of the table's player list is the logged-in player, with 4100 chips.
            Assert.Contains("TextCell row 3 \"player@test\" \"Chips: 4100\"", screen);

            Do(() => Screen.Tap("Close"));
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            // Closing the popup also clears Common.OpeningPopup.
            Assert.False(Common.OpeningPopup);

            // Back is taken by the page, which stays, with its click sound.
            Do(() => Screen.Back());
            screen = Render();
            Assert.Contains("== NavigationPage > TournamentGameDetails", screen);
            Assert.Contains("(sound ButtonClick.mp3)", screen);
            // LblBack leaves the page, whereas the hardware back did not.
            Do(() => Screen.Tap("LblBack"));
            Assert.DoesNotContain("TournamentGameDetails", Render());
        }

        [Fact]
        public void TableRow_Tapped_AsksAppToShowTheGameTable_UnlessOneIsOpen()
        {
            var sent = new List<bool>();
            object subscriber = new object();
            // A fresh subscriber object records the flag of every ShowTableGameTable message App
            // receives.
            MessagingCenter.Subscribe<App, bool>(subscriber, "ShowTableGameTable", (s, IsShow) => sent.Add(IsShow));
            try
            {
                OpenDetails();
                CloseTableView();
                Do(() => Screen.Tap("TABLES"));

                Do(() => Screen.Pick("TablesList", 1));
                // The first row asks App to show a table, with true.
                Assert.Equal(new[] { true }, sent);

                // App now holds a table open: a second row asks for nothing.
                Assert.True(ModCommon.IsGameTableOpen);
                Do(() => Screen.Pick("TablesList", 2));
                Assert.Equal(new[] { true }, sent);
            }
            finally
            {
                // Unsubscribed in finally so the recorder does not outlive a failing test.
                MessagingCenter.Unsubscribe<App, bool>(subscriber, "ShowTableGameTable");
            }
        }

        [Fact]
        public void ServerWithoutAnswer_HidesTheSpinner_AndOpensNoTableView_NorTheEarlierDetails()
        {
            // An empty data folder gives a server with no reply for GetTableDetails.
            string empty = Directory.CreateTempSubdirectory().FullName;
            using (var emptyServer = new GameServer(empty, "") { Quiet = true })
            {
                emptyServer.Start();
                ModCommon.WebAPi = emptyServer.ApiBase;
                OpenDetails();
                Assert.True(StandIns.Eventually(() => emptyServer.ApiRequests.Any(r => r.StartsWith("GetTableDetails"))));
                // The pause gives the empty reply time to be handled before the screen is read.
                System.Threading.Thread.Sleep(300);
                Phone.Flush();

                string screen = Render();
                Assert.Contains("NavigationPage > TournamentGameDetails", screen);
                Assert.DoesNotContain("ProcessingRequests", screen);
                Assert.DoesNotContain("TournamentTables", screen);
                // No list rows were built, so the earlier details do not appear.
                Assert.DoesNotContain("NativeViewCell", screen);

                // The page shown again loads and opens the table view; once more, with the server
                // gone, it does not open the earlier details.
                ModCommon.WebAPi = standIns.Server.ApiBase;
                ShowAgain();
                CloseTableView();
                ModCommon.WebAPi = emptyServer.ApiBase;
                ShowAgain();
                // Two requests reach the empty server, one from the first open and one from the
                // second showing.
                Assert.True(StandIns.Eventually(() => emptyServer.ApiRequests.Count(r => r.StartsWith("GetTableDetails")) == 2));
                System.Threading.Thread.Sleep(300);
                Phone.Flush();
                Assert.DoesNotContain("TournamentTables", Render());
            }
            // Restores the shared API base for the tests that follow.
            ModCommon.WebAPi = standIns.Server.ApiBase;
        }
    }
}
