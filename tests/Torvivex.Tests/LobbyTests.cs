/*
 * Runs each cash-lobby job from a fresh app start, mostly through the phone's screen, and checks
 * what is rendered together with what the StandIns server logged as API requests and received
 * lines. The constructor calls LobbyApp.Start, which waits until the tables and the chip balance
 * are rendered, so every test starts on a loaded lobby. Some tests point ModCommon.WebAPi at a
 * second GameServer that serves a temporary directory of JSON replies, to get an empty table list.
 * Others point it at a missing path to make a request fail.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using torvivex;
using torvivex.Models;
using torvivex.Utility;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Lobby;
using torvivex.Views.Lobby;
using TorvivexPhone;
using TorvivexServer;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The cash-game lobby, each job run from the app's start through the phone's screen.
    /// </summary>
    [Collection("stand-ins")]
    public class LobbyTests
    {
        readonly StandIns standIns;

        public LobbyTests(StandIns standIns)
        {
            this.standIns = standIns;
            Start(standIns);
        }

        [Fact]
        public void Start_LoadsConfigurationAndBalances_ThenShowsTheLobby()
        {
            // Everything requested so far was sent during startup.
            string[] requests = standIns.Server.ApiRequests.ToArray();
            Assert.Contains(requests, r => r.StartsWith("GetClientDetails/TORVIVEX"));
            Assert.Contains(requests, r => r.StartsWith("GetMyIP"));
            Assert.Contains(requests, r => r.StartsWith("GetGameList"));
            // The balance is asked for with a CREDITINFO line, and the 10000 play chips match the
            // chip label that Start waited for.
            Assert.Contains("CREDITINFO", standIns.Server.ReceivedLines);
            Assert.Equal(10000, App.objMainUserViewModel.PlayerPlayChip);
            Assert.Contains("== NavigationPage > NewGameLobby ==", Render());
        }

        [Fact]
        public void TableList_ShowsNameVariantBootPlayersAndBadges_OrNoDataWhenEmpty()
        {
            string screen = Render();
            Assert.Contains("\"Jhandu Night\"", screen);
            Assert.Contains("src=Jhandu", screen);
            Assert.Contains("\"2.5K\"", screen);
            // Alongside the name, the row shows its variant image, the boot in abbreviated form, a
            // progress value and the private badge.
            Assert.Contains("Progress=0.6", screen);
            Assert.Contains("src=Icon_IsPrivate", screen);
            Assert.DoesNotContain("NoDataFound", screen);

            string empty = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(empty, "GetTeenPattiTablesFilters.json"), "{\"TeenPattiGameTables\":[]}");
            using (var emptyServer = new GameServer(empty, "") { Quiet = true })
            {
                emptyServer.Start();
                ModCommon.WebAPi = emptyServer.ApiBase;
                // Called directly with false to fetch once from the empty server. The test waits
                // for both the NoDataFound image and the removal of the old row.
                Do(() => NewGameLobby.FetchandUpdateGameTablesList(false));
                Assert.True(StandIns.Eventually(() => Render().Contains("src=NoDataFound") && !Render().Contains("Jhandu Night")));
            }
        }

        [Fact]
        public void VariantButton_SendsItsVariant_AndIsHighlighted()
        {
            Do(() => Screen.Tap("BtnAK47Games"));

            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetTeenPattiTablesFilters").Contains("\"GameVariant\":\"AK47\"")));
            // The first child of each variant button holds its image, which is the selected image
            // only for the tapped variant.
            Assert.Contains("src=BtnGameTypeSel", LineAfter("BtnAK47Games"));
            Assert.Contains("src=BtnGameTypeUnSel", LineAfter("BtnALLGames"));
        }

        [Fact]
        public void HideFullAndEmptyTables_AreSentWithTheRequest()
        {
            Do(() => Screen.Tap("Hide Full Tables"));
            // Each checkbox sets its own flag. HE is always sent before HF.
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetTeenPattiTablesFilters").Contains("\"HE\":\"False\",\"HF\":\"True\"")));

            Do(() => Screen.Tap("Hide Empty Tables"));
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetTeenPattiTablesFilters").Contains("\"HE\":\"True\",\"HF\":\"True\"")));
        }

        [Fact]
        public void FilterPanel_OpensFromTheMenu_AndAppliesItsChoices()
        {
            Do(() => Screen.Tap("icon_menu"));
            Do(() => Screen.Tap("FILTER"));
            Assert.Contains("APPLY", Render());

            Do(() => Screen.Tap("Fast"));
            Do(() => Screen.Tap("NL"));
            Do(() => Screen.Tap("APPLY"));

            // The chosen speed and limit are each sent as a one-item list. APPLY no longer being
            // rendered means the panel closed.
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetTeenPattiTablesFilters").Contains("\"GameSpeed\":[\"Fast\"],\"Limit\":[\"NL\"]")));
            Assert.DoesNotContain("APPLY", Render());
        }

        [Fact]
        public void TableList_RefreshesByTheTimerAndByPull()
        {
            // Counts every table request logged so far.
            int TableRequests() => standIns.Server.ApiRequests.Count(r => r.StartsWith("GetTeenPattiTablesFilters"));

            // The first load, then the timer's first tick.
            int before = TableRequests();
            Start(standIns);
            // A restart is expected to add exactly two requests: the first load and the refresh
            // timer's first tick.
            Assert.True(StandIns.Eventually(() => TableRequests() == before + 2));

            before = TableRequests();
            // Pull-to-refresh adds at least one more request.
            Do(() => Screen.Pull("GameTableList"));
            Assert.True(StandIns.Eventually(() => TableRequests() > before));
        }

        [Fact]
        public void RotateGesture_SwitchesListAndGrid()
        {
            Do(() => Screen.Rotate("GameTableList"));

            string screen = Render();
            Assert.Contains("FlowListView GameTableList2", screen);
            // The trailing line break matches only the list view's own line, so the grid's
            // GameTableList2 does not count as a match.
            Assert.DoesNotContain("ListView GameTableList\n", screen);
            Assert.Contains("\"Private Muflis\"", screen);
        }

        [Fact]
        public void OpenTable_ReachesApp_UpToThreeTables()
        {
            Do(() => Screen.Pick("GameTableList", 1));
            Assert.True(ModCommon.ActiveGameList.ContainsKey("101"));
            // Opening the first row records table 101 as active, sets the open flag and shows the
            // table as a modal page.
            Assert.True(ModCommon.IsGameTableOpen);
            Assert.Contains("== modal TeenPattiGameTableView ==", Render());

            // The table menu's Lobby: the table is hidden and the lobby shown.
            Do(() => MessagingCenter.Send((App)Application.Current, "ShowTableGameTable", false));
            // With false, the table page is hidden and the lobby is shown again.
            Assert.DoesNotContain("TeenPattiGameTableView", Render());
            ModCommon.ActiveGameList["201"] = 7;
            ModCommon.ActiveGameList["202"] = 7;
            // With 101 and the two entries above, three tables are active, so opening a fourth is
            // refused with a message and 102 is not added.
            Do(() => Screen.Pick("GameTableList", 2));

            Assert.Contains("You can play 3 tables at a time!!!", Render());
            Assert.False(ModCommon.ActiveGameList.ContainsKey("102"));
        }

        [Fact]
        public void ProtectedTable_OpensWithItsPasswordOnly()
        {
            Do(() => Screen.Pick("GameTableList", 3));
            Do(() => Screen.Type("PasswordEntry", "0000"));
            Do(() => Screen.Tap("OK"));
            // A wrong password leaves the dialog open with an error, and no table is opened.
            Assert.Contains("Wrong password!", Render());
            Assert.False(ModCommon.ActiveGameList.ContainsKey("103"));

            Do(() => Screen.Type("PasswordEntry", "1234"));
            Do(() => Screen.Tap("OK"));
            // The right password opens table 103 and closes the dialog.
            Assert.True(ModCommon.ActiveGameList.ContainsKey("103"));
            Assert.DoesNotContain("password protected", Render());
        }

        [Fact]
        public void Lobby_ShowsBannerAndMyTableCount_AndAsksForRewards()
        {
            // The table count arrives after the lobby is shown, so the test waits for it.
            Assert.True(StandIns.Eventually(() => Render().Contains("My Tables: 2")));
            Assert.Contains("src=http://127.0.0.1/banners/teenpatti-weekend.html", Render());
            string[] requests = standIns.Server.ApiRequests.ToArray();
            // The active-table request carries skin id 0 and the signed-in player's name.
            Assert.Contains(requests, r => r.StartsWith("GetMyActiveTableData {\"SkinId\":0,\"PlayerName\":\"player@test\"}"));
            Assert.Contains(requests, r => r.StartsWith("GetRewards"));
        }

        [Theory]
        [InlineData("TOURNAMENTS", Constants.SCREEN_TOURNEY_PAGE)]
        [InlineData("CASHIER", Constants.SCREEN_CASHIER_PAGE)]
        [InlineData("PROFILE", Constants.SCREEN_PROFILE_PAGE)]
        public void SideMenu_TakesTheRequestToApp(string item, string screen)
        {
            Do(() => Screen.Tap("icon_menu"));
            Do(() => Screen.Tap(item));

            // Each menu item sets App.CurrentLobby to its screen constant and closes the menu.
            Assert.Equal(screen, App.CurrentLobby);
            Assert.DoesNotContain(item, Render());
        }

        [Fact]
        public void IPhoneMenuClose_IsHeard_AfterTheLobbyIsShownAgain()
        {
            var lobby = (NewGameLobby)((NavigationPage)Application.Current.MainPage).RootPage;
            ShowAgain();

            // The bar is a private field, so it is read through reflection. Its close button is
            // then clicked directly, after the lobby has been covered and shown again.
            var bar = (ContentView)lobby.GetType().GetField("IPhoneMenuOption", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lobby);
            Button close = ((StackLayout)bar.Content).Children.OfType<Button>().Single(b => b.Text == "X");
            Do(() => ((IButtonController)close).SendClicked());
            Assert.True(((GameLobbyViewModel)lobby.BindingContext).IsMenuVisible);
        }

        [Fact]
        public void TourneyWatcher_JoinsAndLeavesTheTableCount()
        {
            Assert.True(StandIns.Eventually(() => Render().Contains("My Tables: 2")));
            var Watched = new TournamentInfo { Tournamentid = "501", tableid = "3", TournamentName = "Sunday Boot Bash", TourneyIP = "127.0.0.1", TourneyPORT = "0" };
            Do(() => MessagingCenter.Send((App)Application.Current, "AddTourneyWatcherTables", Watched));
            // Sending the same watcher twice raises the count by one only.
            Do(() => MessagingCenter.Send((App)Application.Current, "AddTourneyWatcherTables", Watched));
            Assert.True(StandIns.Eventually(() => Render().Contains("My Tables: 3")));

            // The watcher is removed by its tournament id, a dash, then its table id.
            Do(() => MessagingCenter.Send((App)Application.Current, "RemoveTourneyWatcherTables", "501-3"));
            Assert.True(StandIns.Eventually(() => Render().Contains("My Tables: 2")));
        }

        [Fact]
        public void Logout_AskedFirst_ThenClearsTheSession()
        {
            Do(() => Screen.Tap("icon_menu"));
            Do(() => Screen.Tap("LOGOUT"));
            Assert.Contains("== popup ConfirmationPage ==", Render());
            Do(() => Screen.Tap("No"));
            // Answering No keeps the session.
            Assert.True(ModCommon.IsUserLogin);

            Do(() => Screen.Tap("icon_menu"));
            Do(() => Screen.Tap("LOGOUT"));
            Do(() => Screen.Tap("Yes"));
            Assert.False(ModCommon.IsUserLogin);
            Assert.Contains("You have logged out.", Render());
            // After logout, SETCASHGAMEPAGE no longer leads back to the lobby.
            Do(() => MessagingCenter.Send((App)Application.Current, "SETCASHGAMEPAGE"));
            Assert.DoesNotContain("NewGameLobby", Render());
        }

        [Fact]
        public void LobbyError_ReachesTheServerAsAppsErrorLog()
        {
            // An unknown path makes the table request fail, and the app reports the failure to the
            // server as a tab-separated APPSERRORLOG line.
            ModCommon.WebAPi = standIns.Server.ApiBase + "Nowhere/";
            Do(() => NewGameLobby.FetchandUpdateGameTablesList(false));

            Assert.True(StandIns.Eventually(() => standIns.Server.ReceivedLines.Any(l => l.StartsWith("APPSERRORLOG\tplayer@test\t1\tANDROID- Error Home-GetLobbyTables"))));
            ModCommon.WebAPi = standIns.Server.ApiBase;
        }
    }
}
