/*
 * Checks the rules that lobby jobs depend on, calling GameLobbyViewModel and NewGameLobby members
 * directly and reading the requests logged by the StandIns server. The constructor restarts the
 * app through LobbyApp.Start and keeps the lobby page for SetGameType. Any test that changes the
 * static LobbyFilters or ModCommon flags restores them in a finally block, because other test
 * classes in the collection read the same statics.
 */
using System.Linq;
using torvivex;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Lobby;
using torvivex.Views.Lobby;
using TorvivexPhone;
using Xunit;

namespace Torvivex.Tests
{
    /// <summary>
    /// The rules the lobby's jobs rest on: the filter request, the variant keys and the split of my
    /// active tables.
    /// </summary>
    [Collection("stand-ins")]
    public class LobbyRuleTests
    {
        readonly StandIns standIns;
        readonly NewGameLobby lobby;

        public LobbyRuleTests(StandIns standIns)
        {
            this.standIns = standIns;
            lobby = LobbyApp.Start(standIns);
        }

        [Fact]
        public void FilterRequest_TakesTheFilters_AndPlayMoneyUsersAlwaysAskForPlayMoney()
        {
            var vm = new GameLobbyViewModel();
            LobbyFilters.Moneytype = "R";
            LobbyFilters.b_PrivateTbl = true;
            LobbyFilters.l_PlayersType.Add("5");
            try
            {
                Phone.Run(vm.GetLobbyTables);
                // Although Moneytype is "R", a play-money user's request still sends MoneyType
                // "P". The user is a play-money user after start.
                Assert.Contains("\"Players\":[\"5\"],\"Stakes\":[],\"PT\":\"True\",\"HE\":\"False\",\"HF\":\"False\",\"MoneyType\":\"P\"", LobbyApp.LastRequest(standIns, "GetTeenPattiTablesFilters"));

                ModCommon.IsPlayMoneyUser = false;
                Phone.Run(vm.GetLobbyTables);
                // The chosen money type is sent only once IsPlayMoneyUser is false.
                Assert.Contains("\"MoneyType\":\"R\"", LobbyApp.LastRequest(standIns, "GetTeenPattiTablesFilters"));
            }
            finally
            {
                // Puts back the defaults that the other tests expect.
                ModCommon.IsPlayMoneyUser = true;
                LobbyFilters.Moneytype = "P";
                LobbyFilters.b_PrivateTbl = false;
                LobbyFilters.l_PlayersType.Clear();
            }
        }

        [Theory]
        [InlineData("EVEN", "Even Number")]
        [InlineData("2X", "2x Boot")]
        [InlineData("JKUD", "Joker up down cards")]
        [InlineData("ALLBLACK", "All Black Cards")]
        public void SetGameType_StoresTheVariantsDisplayName(string key, string variant)
        {
            LobbyApp.Do(() => lobby.SetGameType(key));

            Assert.Equal(variant, LobbyFilters.GameVariant);
            // Waits, because the table request triggered by the new variant is sent
            // asynchronously.
            Assert.True(StandIns.Eventually(() => LobbyApp.LastRequest(standIns, "GetTeenPattiTablesFilters").Contains("\"GameVariant\":\"" + variant + "\"")));
        }

        [Fact]
        public void SetGameType_FilterOpensThePanelWithoutReloading_AndAnUnknownKeyKeepsTheVariant()
        {
            LobbyApp.Do(() => lobby.SetGameType("PAIR"));
            StandIns.Eventually(() => LobbyApp.LastRequest(standIns, "GetTeenPattiTablesFilters").Contains("Pair"));
            // Counted after the Pair reload has arrived, so any request caused by FILTER would
            // raise the count.
            int requests = standIns.Server.ApiRequests.Count;

            LobbyApp.Do(() => lobby.SetGameType("FILTER"));
            Assert.Contains("APPLY", LobbyApp.Render());
            // FILTER only opens the panel (APPLY is rendered) and sends no request.
            Assert.Equal(requests, standIns.Server.ApiRequests.Count);

            LobbyApp.Do(() => lobby.SetGameType("pair"));
            // The key lookup is case-sensitive: "pair" matches no key, so the variant stays Pair.
            Assert.Equal("Pair", LobbyFilters.GameVariant);
        }

        [Fact]
        public void ActiveTables_SplitIntoPlayingAndWatching_WithTourneyWatchersAddedOnce()
        {
            var vm = new GameLobbyViewModel();
            var tourney = new TournamentInfo { Tournamentid = "105", tableid = "3", TournamentName = "Sunday Million Special", TourneyPORT = "9880" };
            vm.AddWatcherTourney(tourney);
            // The same tourney is added twice. The assertions below expect it to appear once.
            vm.AddWatcherTourney(tourney);

            Phone.Run(async () =>
            {
                await vm.GetActiveTables();
                await vm.GetActiveTablesCount();
            });

            // The player sits at table 101. Table 102 is watched, and the tourney's table 3 is
            // appended to the watched list.
            Assert.Equal(new[] { "101" }, vm.Items.Select(t => t.tableid));
            Assert.Equal(new[] { "102", "3" }, vm.WatcherItems.Select(t => t.tableid));
            Assert.Equal("Jhandu Night", vm.WatcherItems[0].DisplayTableName);
            // The tourney name is cut to its first 12 characters.
            Assert.Equal("Sunday Milli", vm.WatcherItems[1].DisplayTournamentName);
            // One table played plus two watched.
            Assert.Equal(3, vm.ActiveTableCount);

            // Watchers are removed by a key built as tournament id, a dash, then table id.
            vm.CloseWatcherFromTable("105-3");
            Assert.Empty(vm.TourneyWatchers);
        }
    }
}
