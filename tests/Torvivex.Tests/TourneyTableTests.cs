/*
 * Drives a tournament table through its server's tab-separated protocol and checks both the
 * rendered screen and the lines the table sends back. The constructor opens the table through the
 * messaging center, waits for it to render, and records the server's connection count, which
 * `Server` then uses to address this table. Each test alternates server lines, polled screen
 * checks and taps.
 */
using System.Linq;
using torvivex;
using torvivex.UtilityClasses;
using TorvivexPhone;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// A tournament table, opened as the running-tournaments popup opens it (OPENTOURNAMENTTABLE),
    /// its server played by the stand-in.
    /// </summary>
    [Collection("stand-ins")]
    public class TourneyTableTests
    {
        readonly StandIns standIns;
        readonly int table;

        public TourneyTableTests(StandIns standIns)
        {
            this.standIns = standIns;
            Start(standIns);
            // The server's socket port is passed in the opening arguments, so the table connects
            // to this test's server.
            Do(() => MessagingCenter.Send((App)Application.Current, "OPENTOURNAMENTTABLE", new[] { "501", "Sunday Boot Bash", "Table 3", "3", "R", "7", "FL", "127.0.0.1", standIns.Server.SocketPort.ToString(), "MTT", "Standard", "5" }));
            Assert.True(StandIns.Eventually(() => Render().Contains("\"Meera\"")));
            // This is read only after the render wait, so the count already includes the table's
            // connection.
            table = standIns.Server.Connections;
        }

        /// <summary>
        /// Every line is prefixed with "@" and the recorded count, followed by a space.
        /// </summary>
        void Server(string line) => standIns.Server.Send("@" + table + " " + line);

        bool Shows(string text) => StandIns.Eventually(() => Render().Contains(text));

        bool Received(string line) => StandIns.Eventually(() => standIns.Server.ReceivedLines.Contains(line));

        [Fact]
        public void TourneyTable_RebuyAddOnDealPayoutAndTableMove()
        {
            // "501-3" joins the first and fourth opening arguments, "501" and "3".
            Assert.Contains("Label \"501-3\"", Render());
            Server("REBUYBREAK\tx\tx\t1000\t100\t10\t30");
            Assert.True(Shows("\"Chips To Be Added : 1000\""));
            Do(() => Screen.Tap("BtnAction"));
            Assert.True(Received("REBUYOK\tY\t1"));

            Server("ADDONCHIPS\t100\t1000\t30");
            Assert.True(Shows("\"Add-on Chips : 1000\""));
            Do(() => Screen.Tap("BtnAction"));
            Assert.True(Received("ADDONCHIPS\tY"));

            Server("FINALDEAL\t1\t2\t3");
            // Of FINALDEAL 1, 2, 3, only the last field, 3, is shown as the deal amount.
            Assert.True(Shows("LblDealAmount \"Deal Amount : 3\""));
            Do(() => Screen.Tap("Accept"));
            Assert.True(Received("ICMACCEPT\ttrue"));

            Server("TOURNAMENTPAYOUT\tx\t1\t500");
            Assert.True(Shows("LblPrize \"Prize : 500\""));
            Assert.Contains("LblTourneyName \"Sunday Boot Bash\"", Render());
            // The table moves: its title and its `ActiveGameList` key both change from 501-3 to
            // 501-4, and the old key is gone.
            Server("NEWTABLEID\t4");
            Assert.True(Shows("Label \"501-4\""));
            Assert.True(ModCommon.ActiveGameList.ContainsKey("501-4"));
            Assert.False(ModCommon.ActiveGameList.ContainsKey("501-3"));
        }

        [Fact]
        public void TourneyTable_ShowsTheLevelsBlinds_AndCountsDownTheStartLevelAndBreak()
        {
            Server("STARTTOURNAMENT");
            Assert.True(Shows("LevelTime \"Starts in 5"));
            Server("LEVEL\t150\t300\t25");
            Assert.True(Shows("lblBlinds \"Blinds: 150 / 300 (25)\""));
            Server("LEVELTIME\t240");
            // 240 seconds is 04:00; the prefix "03:5" allows the clock to have ticked down to
            // anywhere from 03:59 to 03:50.
            Assert.True(Shows("lblTournamentRunningTime \"Level time: 03:5"));
            Server("BREAKTIME\t90");
            // 90 seconds is 01:30; the prefix "01:2" matches 01:29 down to 01:20.
            Assert.True(Shows("LevelTime \"Break 01:2"));

            // The level's clock waits out the break, and a second break still counts once a second.
            string level = Line("lblTournamentRunningTime");
            Server("BREAKTIME\t90");
            // After 2.5 seconds the repeated break reads 01:27 to 01:29, while the level line
            // stays unchanged.
            System.Threading.Thread.Sleep(2500);
            Assert.Equal(level, Line("lblTournamentRunningTime"));
            Assert.Matches("Break 01:2[7-9]", Line("LevelTime"));
            Server("LEVELTIME\t120");
            // 120 seconds is 02:00, so "01:5" shows the level clock running again.
            Assert.True(Shows("lblTournamentRunningTime \"Level time: 01:5"));
        }

        /// <summary>
        /// Matches the first rendered line holding the name followed by a space and a quote;
        /// `First` throws if no line matches.
        /// </summary>
        static string Line(string name) => Render().Split('\n').First(l => l.Contains(name + " \""));
    }
}
