using System;
using System.IO;
using System.Linq;
using System.Reflection;
using torvivex;
using torvivex.Utility;
using torvivex.UtilityClasses;
using torvivex.Views.Lobby;
using TorvivexPhone;
using TorvivexServer;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The tournament lobby, reached from the cash lobby's menu and shown as App shows it on
    /// SETTURNIESPAGE, run against the server stand-in through the phone's screen.
    /// </summary>
    [Collection("stand-ins")]
    public class TourneyLobbyTests
    {
        readonly StandIns standIns;
        readonly NewTourneyLobby lobby;

        public TourneyLobbyTests(StandIns standIns)
        {
            this.standIns = standIns;
            Start(standIns);
            // With a zero offset, start times render unshifted; one test sets 330 and relies on
            // this reset.
            ModCommon.TotalOffsetMinutes = 0;
            Do(() => Screen.Tap("icon_menu"));
            Do(() => Screen.Tap("TOURNAMENTS"));
            // The menu tap switches App's current lobby before the page appears.
            Assert.Equal(Constants.SCREEN_TOURNEY_PAGE, App.CurrentLobby);
            lobby = ShowTourneyLobby();
        }

        /// <summary>The running tournaments offered when the lobby opens, closed.</summary>
        void CloseRunningTourneys()
        {
            Do(() => Screen.Tap("ImgCancel"));
            Assert.DoesNotContain("AutoPopupTournament", Render());
        }

        [Fact]
        public void RunningTourneysIJoined_AreOffered_AndJoiningOpensTheirTable()
        {
            string screen = Render();
            // The search starts at the popup's header, so the name counts only inside the popup
            // and not in the list behind it.
            Assert.Contains("\"PLO Turbo Nightly\"", screen.Substring(screen.IndexOf("== popup AutoPopupTournament")));
            Do(() => Screen.Pick("ActiveTourneyList", 1));
            Do(() => Screen.Tap("ImgJoin"));
            // Joining row 1 requests running data for TourId 502; the ?. and == true keep the poll
            // false while no such request exists.
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetRunningTourneyData")?.Contains("\"TourId\":\"502\"") == true));
            Assert.True(StandIns.Eventually(() => Render().Contains("lblTableName \"Table 3\"")));
            // The opened table joins ActiveGameList under the key "501-3".
            Assert.True(ModCommon.ActiveGameList.ContainsKey("501-3"));
        }

        /// <summary>
        /// The tournament lobby App shows on SETTURNIESPAGE, once its list is on the screen.
        /// </summary>
        static NewTourneyLobby ShowTourneyLobby()
        {
            NewTourneyLobby page = null;
            // page is assigned inside the poll, so the root page from the last attempt is returned
            // once the list shows "Sunday Million".
            Assert.True(StandIns.Eventually(() => (page = (Application.Current.MainPage as NavigationPage)?.RootPage as NewTourneyLobby) != null && Render().Contains("Sunday Million")));
            Assert.True(StandIns.Eventually(() => Render().Contains("== popup AutoPopupTournament ==")));
            return page;
        }

        /// <summary>
        /// The trailing space keeps other request names that begin the same way out of the count.
        /// </summary>
        int TourneyRequests() => standIns.Server.ApiRequests.Count(r => r.StartsWith("GetMTTTablesFilters "));

        /// <summary>
        /// Reads the opacity of a private Image field; a field missing under that name makes
        /// GetField return null and the cast throw.
        /// </summary>
        double Opacity(string field) => ((Image)typeof(NewTourneyLobby).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(lobby)).Opacity;

        [Fact]
        public void TourneyLobby_ListTabsFilterRefreshGridAndDetails()
        {
            CloseRunningTourneys();
            string screen = Render();
            Assert.Contains("== NavigationPage > NewTourneyLobby ==", screen);
            Assert.Contains("\"PLO Turbo Nightly\"", screen);
            Assert.Contains("\"₹50000\"", screen);
            Assert.Contains("\"120/500\"", screen);
            Assert.Contains("src=Icon_TourneyRunning", screen);
            // All games is the starting tab: the request sends an empty GameTableType list and the
            // player's name.
            Assert.Contains("\"GameTableType\":[]", LastRequest(standIns, "GetMTTTablesFilters"));
            Assert.Contains("\"PlayerName\":\"player@test\"", LastRequest(standIns, "GetMTTTablesFilters"));

            Do(() => Screen.Tap("BtnTexas"));
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetMTTTablesFilters").Contains("\"GameTableType\":[\"NLH\"]")));
            // Only the tapped tab's _Over image is at full opacity.
            Assert.Equal((1d, 0d, 0d), (Opacity("BtnTexas_Over"), Opacity("BtnAllGames_Over"), Opacity("BtnOmaha_Over")));
            Do(() => Screen.Tap("BtnOmaha"));
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetMTTTablesFilters").Contains("\"GameTableType\":[\"PLO\"]")));
            Do(() => Screen.Tap("BtnAllGames"));
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetMTTTablesFilters").Contains("\"GameTableType\":[]")));
            // The third value is BtnAllGames' own opacity plus 1, so 1 means that image is at 0
            // while its _Over image is shown.
            Assert.Equal((0d, 1d, 1d), (Opacity("BtnTexas_Over"), Opacity("BtnAllGames_Over"), Opacity("BtnAllGames") + 1));

            Do(() => Screen.Tap("BtnFilter"));
            Do(() => Screen.Tap("Turbo"));
            Do(() => Screen.Tap("Late Registration"));
            Do(() => Screen.Tap("APPLY"));
            // Turbo and Late Registration go into the next request as GameSpeed and LR.
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetMTTTablesFilters").Contains("\"GameSpeed\":[\"Turbo\"]")));
            Assert.Contains("\"LR\":\"True\"", LastRequest(standIns, "GetMTTTablesFilters"));
            // APPLY also closes the filter.
            Assert.DoesNotContain("APPLY", Render());

            int before = TourneyRequests();
            Do(() => Screen.Pull("TourneyList1"));
            // A pull to refresh sends exactly one more request.
            Assert.True(StandIns.Eventually(() => TourneyRequests() == before + 1));

            // Rotating swaps the list for a FlowListView of cards and drops the drag hint.
            Do(() => Screen.Rotate("TourneyList1"));
            screen = Render();
            Assert.Contains("FlowListView TourneyList2", screen);
            Assert.DoesNotContain("ListView TourneyList1", screen);
            Assert.DoesNotContain("Drag down to change view", screen);

            // Tapping a card opens the tournament details.
            Do(() => Screen.Tap("Club Bounty"));
            Assert.True(StandIns.Eventually(() => Render().Contains("== NavigationPage > TournamentGameDetails")));
        }

        /// <summary>
        /// The screen lines of one row or card: from the line before its name to its status.
        /// </summary>
        static string[] Lines(string name)
        {
            string[] lines = Render().Split('\n'), statuses = { "\"Registering\"", "\"Running\"", "\"Announced\"" };
            int at = Array.FindIndex(lines, l => l.Contains("\"" + name + "\""));
            // The first status line after the name ends the block, and at - 1 takes in the line
            // above the name.
            int end = Array.FindIndex(lines, at + 1, l => statuses.Any(l.Contains));
            // The range's end is exclusive, hence end + 1; a name not on screen gives at = -1, and
            // the slice throws.
            return lines[(at - 1)..(end + 1)];
        }

        [Fact]
        public void Rows_ShowTheStartInDeviceTime_OrTheStatusOfASingleTableTournament()
        {
            // With a 330-minute offset, the reloaded rows show the start as "21 Dec 00:00".
            ModCommon.TotalOffsetMinutes = 330;
            Do(() => Screen.Pull("TourneyList1"));
            Assert.True(StandIns.Eventually(() => Render().Contains("\"21 Dec 00:00\"")));

            string[] sng = Lines("Heads-Up SNG");
            Assert.Contains(sng, l => l.Contains("\"Registering\""));
            Assert.Contains(sng, l => l.Contains("src=IconSNG"));
            // A single-table tournament shows its status in place of a date.
            Assert.DoesNotContain(sng, l => l.Contains("Dec"));
            // No rebuys or add-ons ("0") shows neither icon on a card; two rebuys shows it.
            Do(() => Screen.Rotate("TourneyList1"));
            string[] plo = Lines("PLO Turbo Nightly");
            Assert.DoesNotContain(plo, l => l.Contains("Icon_TourneyR") || l.Contains("Icon_TourneyA"));
            string[] sunday = Lines("Sunday Million");
            Assert.Contains(sunday, l => l.Contains("src=Icon_TourneyR"));
            // A card with no image of its own uses the default header.
            Assert.Contains(sunday, l => l.Contains("src=Deault_Tourney_Header"));
        }

        [Fact]
        public void NoTournaments_ShowNoDataFound_AndAFailedLoadKeepsTheListAndIsLogged()
        {
            Assert.DoesNotContain("NoDataFound", Render());
            string empty = Directory.CreateTempSubdirectory().FullName;
            // A reply whose MTTGameTables list is empty.
            File.WriteAllText(Path.Combine(empty, "GetMTTTablesFilters.json"), "{\"MTTGameTables\":[]}");
            using (var emptyServer = new GameServer(empty, "") { Quiet = true })
            {
                emptyServer.Start();
                ModCommon.WebAPi = emptyServer.ApiBase;
                Do(() => lobby.LoadTourneyList());
                // The empty reply replaces the rows with the NoDataFound image.
                Assert.True(StandIns.Eventually(() => Render().Contains("src=NoDataFound") && !Render().Contains("Sunday Million")));
            }

            ModCommon.WebAPi = standIns.Server.ApiBase;
            Do(() => lobby.LoadTourneyList());
            Assert.True(StandIns.Eventually(() => Render().Contains("Sunday Million") && !Render().Contains("NoDataFound")));
            // A path the server does not serve makes the load fail.
            ModCommon.WebAPi = standIns.Server.ApiBase + "Nowhere/";
            Do(() => lobby.LoadTourneyList());
            // The failure goes to the main socket as an APPSERRORLOG line, and the rows shown
            // before remain.
            Assert.True(StandIns.Eventually(() => standIns.Server.ReceivedLines.Any(l => l.StartsWith("APPSERRORLOG\tplayer@test\t1\tANDROID- Error Tourney-GetTourneyTables"))));
            Assert.Contains("Sunday Million", Render());
            // Restores the shared API base for the tests that follow.
            ModCommon.WebAPi = standIns.Server.ApiBase;
        }

        [Fact]
        public void RegisteringTournament_OpensItsRegistration_AndRegisteringReloadsTheList()
        {
            CloseRunningTourneys();
            // Tapping a registering tournament opens its registration rather than its details.
            Do(() => Screen.Tap("Sunday Million"));
            Assert.True(StandIns.Eventually(() => Render().Contains("== popup TournamentRegistration ==")));
            Assert.Contains("\"TourId\":\"501\",\"LoginName\":\"player@test\"", LastRequest(standIns, "GetTournamentInfo"));
            Assert.True(StandIns.Eventually(() => standIns.Server.ApiRequests.Any(r => r.StartsWith("GetTournamentRegStatus"))));
            // Flushed so the popup's state reflects the registration status before it is tapped.
            Phone.Flush();

            int before = TourneyRequests();
            Do(() => Screen.Tap("Pay Cash"));
            Do(() => Screen.Tap("OK"));
            // Paying cash sends REGISTERPLAYER with an empty ticket field and the RM code.
            Assert.True(StandIns.Eventually(() => standIns.Server.ReceivedLines.Any(l => l.StartsWith("REGISTERPLAYER\t501\tplayer@test\t\tR\t") && l.Contains("\tRM\t"))));
            // Registering makes the lobby reload its list.
            Assert.True(StandIns.Eventually(() => TourneyRequests() > before));
        }

        [Fact]
        public void BackFromDetails_ReloadsTheList_AndTheMenuGoesBackToCashGames()
        {
            CloseRunningTourneys();
            Do(() => Screen.Pick("TourneyList1", 2));
            Assert.True(StandIns.Eventually(() => Render().Contains("== NavigationPage > TournamentGameDetails")));

            int before = TourneyRequests();
            Phone.Run(() => Application.Current.MainPage.Navigation.PopAsync());
            // Popping back reloads the list exactly once.
            Assert.True(StandIns.Eventually(() => TourneyRequests() == before + 1 && Render().Contains("== NavigationPage > NewTourneyLobby ==")));

            Do(() => Screen.Tap("icon_menu"));
            // CASH GAMES returns the menu to the cash lobby and its table list.
            Do(() => Screen.Tap("CASH GAMES"));
            Assert.True(StandIns.Eventually(() => Render().Contains("== NavigationPage > NewGameLobby ==") && Render().Contains("Royal Boot 10")));
        }
    }
}
