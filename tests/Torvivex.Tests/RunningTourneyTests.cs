using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Services;
using torvivex;
using torvivex.ResourceWrapper;
using torvivex.UtilityClasses;
using torvivex.Views.GlobalTournaments;
using TorvivexPhone;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The running-tournaments popup over the lobby, opened as App would open it, with the
    /// tournaments in ModCommon.RunningTourneyList: rows ticked and joined, and the refusals.
    /// </summary>
    [Collection("stand-ins")]
    public class RunningTourneyTests : System.IDisposable
    {
        readonly StandIns standIns;
        readonly List<string[]> opened = new List<string[]>();
        readonly object subscriber = new object();

        public RunningTourneyTests(StandIns standIns)
        {
            this.standIns = standIns;
            Start(standIns);
            Phone.Run(() => PopupNavigation.Instance.PopAllAsync());
            MessagingCenter.Subscribe<App, string[]>(subscriber, "OPENTOURNAMENTTABLE", (s, TableData) => { lock (opened) opened.Add(TableData); });
        }

        public void Dispose() => MessagingCenter.Unsubscribe<App, string[]>(subscriber, "OPENTOURNAMENTTABLE");

        void OpenPopup()
        {
            Phone.Run(() =>
            {
                ModCommon.RunningTourneyList.Clear();
                ModCommon.RunningTourneyList.Add(new AutoPopupTournamentClass { TournamentId = "501", TournamentName = "Sunday Boot Bash", TournamentGameType = "Standard" });
                ModCommon.RunningTourneyList.Add(new AutoPopupTournamentClass { TournamentId = "502", TournamentName = "Jhandu Freeroll", TournamentGameType = "Jhandu" });
                PopupNavigation.Instance.PushAsync(new AutoPopupTournament());
            });
            Phone.Flush();
            Assert.Contains("== popup AutoPopupTournament ==", Render());
        }

        static bool Shows(string text) => StandIns.Eventually(() => Render().Contains(text));

        /// <summary>The tick image of a row, two lines below its name.</summary>
        static string TickOf(string name)
        {
            string[] lines = Render().Split('\n');
            return lines[System.Array.FindIndex(lines, l => l.Contains("\"" + name + "\"")) + 2];
        }

        int Requests() => standIns.Server.ApiRequests.Count(r => r.StartsWith("GetRunningTourneyData "));

        [Fact]
        public void TickedTournament_IsJoined_AndItsTableOpens()
        {
            OpenPopup();
            int before = Requests();
            Do(() => Screen.Pick("ActiveTourneyList", 2));
            Assert.Contains("src=Tourney_TickOn", TickOf("Jhandu Freeroll"));
            Do(() => Screen.Pick("ActiveTourneyList", 1));
            Do(() => Screen.Pick("ActiveTourneyList", 1));
            Assert.Contains("src=Tourney_TickOff", TickOf("Sunday Boot Bash"));

            Do(() => Screen.Tap("ImgJoin"));

            Assert.True(StandIns.Eventually(() => { lock (opened) return opened.Count == 1; }));
            Assert.Equal(before + 1, Requests());
            Assert.Contains("\"TourId\":\"502\",\"LoginName\":\"player@test\"", LastRequest(standIns, "GetRunningTourneyData"));
            Assert.Equal(new[] { "501", "Sunday Boot Bash", "Table 3", "3", "R", "7", "FL", "127.0.0.1", standIns.Server.SocketPort.ToString(), "MTT", "Standard", "5" }, opened[0]);
            Assert.Empty(ModCommon.RunningTourneyList);
            Assert.True(StandIns.Eventually(() => Render().Contains("lblTableName \"Table 3\"")));
            string screen = Render();
            Assert.Contains("== modal TeenPattiGameTableView ==", screen);
            Assert.DoesNotContain("AutoPopupTournament", screen);
            Assert.DoesNotContain("GamePageLoadingPopup", screen);
            Assert.True(ModCommon.ActiveGameList.ContainsKey("501-3"));
        }

        [Fact]
        public void Join_WithNothingTicked_AsksToSelect_ThenCancelCloses()
        {
            OpenPopup();
            int before = Requests();
            Do(() => Screen.Tap("ImgJoin"));
            Assert.True(Shows("Please select tournament to join!"));
            Assert.Contains("== popup AutoPopupTournament ==", Render());

            Do(() => Screen.Tap("ImgCancel"));
            Assert.DoesNotContain("AutoPopupTournament", Render());
            Assert.Empty(ModCommon.RunningTourneyList);
            Assert.Equal(before, Requests());
            Assert.Empty(opened);
        }

        [Fact]
        public void Join_IsRefusedBeyondThreeTables_AndAllowedUpToThree()
        {
            ModCommon.ActiveGameList["101"] = 7;
            ModCommon.ActiveGameList["102"] = 7;
            OpenPopup();
            Do(() => Screen.Pick("ActiveTourneyList", 1));
            Do(() => Screen.Pick("ActiveTourneyList", 2));
            Do(() => Screen.Tap("ImgJoin"));
            Assert.True(Shows("You can play 3 tables at a time!!!"));
            Assert.Contains("== popup AutoPopupTournament ==", Render());

            Do(() => Screen.Pick("ActiveTourneyList", 2));
            Do(() => Screen.Tap("ImgJoin"));
            Assert.True(StandIns.Eventually(() => { lock (opened) return opened.Count == 1; }));
            Assert.DoesNotContain("AutoPopupTournament", Render());
        }
    }
}
