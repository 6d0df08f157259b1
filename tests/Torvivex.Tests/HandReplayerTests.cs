/*
 * Drives the hand replayer's filter popup through the phone's screen and checks both the search
 * requests logged by the StandIns server and the hand list the popup renders. The constructor
 * restarts the app through LobbyApp.Start, empties the popup stack and sends OPENVISUALIZERFILTER,
 * so each test begins with only the filter popup open, in its default state. Search taps the
 * search button, then waits for a new GetHandVisualizerList request and for the loader to vanish
 * before returning that request. This way, assertions on the list only run once the reply has been
 * applied.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Rg.Plugins.Popup.Services;
using torvivex;
using torvivex.UtilityClasses;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using TorvivexPhone;
using TorvivexServer;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The hand replayer's filter (SelectHandForVisualizer), opened by App on OPENVISUALIZERFILTER,
    /// searching the server stand-in's hands (GetHandVisualizerList).
    /// </summary>
    [Collection("stand-ins")]
    public class HandReplayerTests
    {
        /// <summary>
        /// Gives Search access to the server's log of API requests.
        /// </summary>
        readonly StandIns standIns;

        public HandReplayerTests(StandIns standIns)
        {
            this.standIns = standIns;
            Start(standIns);
            // Clears any popup left open by an earlier test in the shared collection, so that
            // PopupStack.Last in the tests is the filter page.
            Phone.Run(() => PopupNavigation.Instance.PopAllAsync());
            Do(() => MessagingCenter.Send((App)Application.Current, "OPENVISUALIZERFILTER", new string[0]));
            // Fails at construction if the popup never renders, rather than letting every test
            // fail later on its first tap.
            Assert.True(Shows("== popup SelectHandForVisualizer =="));
        }

        /// <summary>
        /// The result comes from StandIns.Eventually, so false means the text did not show within
        /// its wait.
        /// </summary>
        static bool Shows(string text) => StandIns.Eventually(() => Render().Contains(text));

        /// <summary>
        /// Formats a date the way the date labels show it: short month name, two-digit day and
        /// four-digit year. The invariant culture keeps the month name the same on any machine
        /// locale.
        /// </summary>
        static string Day(DateTime date) => date.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);

        /// <summary>
        /// The leading space stops the name from matching inside a longer identifier that ends with
        /// it. First throws when no line matches, which fails the test.
        /// </summary>
        static string Line(string name) => Render().Split('\n').First(l => l.Contains(" " + name));

        string Search()
        {
            // Counted before the tap, so that a request already in the log is not taken as this
            // search's request.
            int before = standIns.Server.ApiRequests.Count(r => r.StartsWith("GetHandVisualizerList "));
            Do(() => Screen.Tap("btnSearch"));
            Assert.True(StandIns.Eventually(() => standIns.Server.ApiRequests.Count(r => r.StartsWith("GetHandVisualizerList ")) > before));
            // ActPageLoder is rendered while the search runs, so its absence means the reply has
            // been handled.
            Assert.True(StandIns.Eventually(() => !Render().Contains("ActPageLoder")));
            return LastRequest(standIns, "GetHandVisualizerList");
        }

        [Fact]
        public void HandReplayer_DatesGameTypeAndWonHands_SearchListsWinnerPotAndCards_AndAHandIsPicked()
        {
            // The 15th of last month is the date picked by the taps below: ❰ moves back one month
            // and then "15" is tapped. Every month has a 15th.
            DateTime from = DateTime.Today.AddMonths(-1);
            from = new DateTime(from.Year, from.Month, 15);
            Do(() => Screen.Tap("lblFromDate"));
            Do(() => Screen.Tap("❰"));
            Do(() => Screen.Tap("15"));
            Assert.Contains("\"" + Day(from) + "\"", Line("lblFromDate"));
            // Picking a valid day closes the calendar.
            Assert.DoesNotContain("CalendarCtrl", Render());

            Do(() => Screen.Tap("lblToDate"));
            // No month arrows are tapped here, so the test expects the to-date calendar to open on
            // the current month.
            Do(() => Screen.Tap(DateTime.Today.Day.ToString(CultureInfo.InvariantCulture)));
            Assert.Contains("\"" + Day(DateTime.Today) + "\"", Line("lblToDate"));

            Do(() => Screen.Tap("lblGameType"));
            // Pick counts from 1, so this picks the second game. The request below expects its id
            // to be "8".
            Do(() => Screen.Pick("GameList", 2));
            Assert.Contains("\"RUMMY\"", Line("lblGameType"));
            Assert.DoesNotContain("GameList", Render());

            Do(() => Screen.Tap("VisualizerBtnWonOff.png"));
            string request = Search();
            // Compared as a whole string, so the key order, the yyyy-MM-dd dates and the quoted
            // GameID must all match.
            Assert.Equal("GetHandVisualizerList {\"Nickname\":\"player@test\",\"FromDate\":\"" + from.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                + "\",\"ToDate\":\"" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\",\"GameID\":\"8\",\"HandType\":\"WON\"}", request);

            // Waits until the list has been filled from the reply.
            Assert.True(Shows("\"Arjun, Kabir\""));
            // Keeps only the first data row: the text after the list's header, between "row 1" and
            // "row 2", with its lines trimmed.
            string[] row = Render().Split("ListView HandDetailList")[1].Split("row 1")[1].Split("row 2")[0].Split('\n').Select(l => l.Trim()).ToArray();
            Assert.Contains(row, l => l.EndsWith("Label \"5003\""));
            Assert.Contains(row, l => l.EndsWith("Label \"player\""));
            Assert.Contains(row, l => l.EndsWith("Label \"2.5K\""));
            // The row's card images, in order, each taken as the last space-separated token of its
            // line.
            Assert.Equal(new[] { "src=d_12.png", "src=d_25.png", "src=d_38.png" }, row.Where(l => l.Contains("src=d_")).Select(l => l.Split(' ').Last()).ToArray());
            Assert.Contains("\"1.25M\"", Render());

            // Taken before the pick, because picking a hand closes the popup and removes it from
            // the stack.
            SelectHandForVisualizer page = (SelectHandForVisualizer)PopupNavigation.Instance.PopupStack.Last();
            // Picks the second row. The first row holds hand 5003.
            Do(() => Screen.Pick("HandDetailList", 2));
            Assert.True(StandIns.Eventually(() => !Render().Contains("popup SelectHandForVisualizer")));
            Assert.Equal(5002, page.SelectedHand.HandID);
        }

        [Fact]
        public void Calendars_TakeNoDateAfterTheToDateOrToday_NorAToDateBeforeTheFromDate()
        {
            // Today's date as the labels render it, in quotes. Both date labels start on today.
            string today = "\"" + Day(DateTime.Today) + "\"";
            Do(() => Screen.Tap("lblFromDate"));
            Do(() => Screen.Tap("❱"));
            // Next month's 1st is always after today, so the tap is refused: the calendar stays
            // open and the label keeps today.
            Do(() => Screen.Tap("1"));
            Assert.Contains("CalendarCtrl", Render());
            Assert.Contains(today, Line("lblFromDate"));

            Do(() => Screen.Tap("❰"));
            Do(() => Screen.Tap("❰"));
            // Two ❰ taps from next month lead back to last month, and its 15th is accepted.
            Do(() => Screen.Tap("15"));
            DateTime from = DateTime.Today.AddMonths(-1);
            Assert.Contains("\"" + Day(new DateTime(from.Year, from.Month, 15)) + "\"", Line("lblFromDate"));

            Do(() => Screen.Tap("lblToDate"));
            Do(() => Screen.Tap("❰"));
            // The 14th of last month is before the from date (the 15th), so it is refused.
            Do(() => Screen.Tap("14"));
            Assert.Contains("CalendarCtrl", Render());
            Assert.Contains(today, Line("lblToDate"));
            Do(() => Screen.Tap("❱"));
            Do(() => Screen.Tap("❱"));
            // The calendar stayed open on last month, so two ❱ taps reach next month, whose 1st
            // lies after today.
            Do(() => Screen.Tap("1"));
            Assert.Contains(today, Line("lblToDate"));
            Do(() => Screen.Tap("❰"));
            Do(() => Screen.Tap("❰"));
            // The 16th of last month lies between the from date and today, so it is accepted.
            Do(() => Screen.Tap("16"));
            Assert.Contains("\"" + Day(new DateTime(from.Year, from.Month, 16)) + "\"", Line("lblToDate"));
        }

        [Fact]
        public void WonLostAll_OnlyTheChosenIsOn_AndItIsSent_TheGameTypeStartsAtTheFirstGame()
        {
            // The defaults are All on and the first game selected, which is sent as GameID "7".
            Assert.Contains("src=VisualizerBtnAllOn.png", Render());
            Assert.Contains("\"TEEN PATTI\"", Line("lblGameType"));
            Assert.Contains("\"GameID\":\"7\",\"HandType\":\"ALL\"", Search());

            // Turning one hand type on turns the other two off, so exactly one is ever on.
            Do(() => Screen.Tap("VisualizerBtnLostOff.png"));
            Assert.Contains("src=VisualizerBtnLostOn.png", Render());
            Assert.Contains("src=VisualizerBtnWonOff.png", Render());
            Assert.Contains("src=VisualizerBtnAllOff.png", Render());
            Assert.Contains("\"HandType\":\"LOST\"", Search());

            Do(() => Screen.Tap("VisualizerBtnWonOff.png"));
            Assert.Contains("src=VisualizerBtnLostOff.png", Render());
            Assert.Contains("src=VisualizerBtnWonOn.png", Render());
            Assert.Contains("\"HandType\":\"WON\"", Search());

            Do(() => Screen.Tap("VisualizerBtnAllOff.png"));
            Assert.Contains("src=VisualizerBtnAllOn.png", Render());
            Assert.Contains("src=VisualizerBtnWonOff.png", Render());
            Assert.Contains("\"HandType\":\"ALL\"", Search());
        }

        [Fact]
        public void NoHandsFound_LeavesTheListEmptyUnderItsHeader_AndTheFiltersOn()
        {
            // A first search puts hand 5003 on screen, so its disappearance later shows that the
            // empty reply was applied.
            Search();
            Assert.True(Shows("\"5003\""));

            // A second GameServer serves this directory, and its GetHandVisualizerList reply is an
            // empty JSON array.
            string empty = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(empty, "GetHandVisualizerList.json"), "[]");
            // Saved so the finally block can restore the shared API base for the other tests.
            string api = ModCommon.WebAPi;
            using (var emptyServer = new GameServer(empty, "") { Quiet = true })
            {
                emptyServer.Start();
                ModCommon.WebAPi = emptyServer.ApiBase;
                try
                {
                    // A plain tap instead of Search, because Search waits for a request on the
                    // StandIns server, which this one never reaches.
                    Do(() => Screen.Tap("btnSearch"));
                    Assert.True(StandIns.Eventually(() => !Render().Contains("\"5003\"")));
                }
                finally
                {
                    ModCommon.WebAPi = api;
                }
            }
            string screen = Render();
            // No "row 1" after the list's name means the list has no rows, though its header label
            // is still rendered.
            Assert.DoesNotContain("row 1", screen.Split("HandDetailList")[1]);
            Assert.Contains("Label \"Winner(s)\"", screen);
            Assert.DoesNotContain("ActPageLoder", screen);
            Assert.Empty(ModCommon.ObjHandVisualizerList);
            Page page = PopupNavigation.Instance.PopupStack.Last();
            Assert.True(((SelectHandForVisualizer)page).EnableVisualizerFilters);
        }
    }
}
