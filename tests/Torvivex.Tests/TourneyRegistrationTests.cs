/*
 * Pushes the tournament registration popup directly with a TournamentInfo and reads what it sends
 * on the main socket. Open waits for the registration status, and for the ticket list when tickets
 * are accepted, because the popup's choices depend on both. TapOk then returns only the
 * REGISTERPLAYER and CREDITINFO lines sent after OK. ServerWith points ModCommon.WebAPi at a copy
 * of the stub data with one reply replaced, and its callers dispose it. registerCommands counts
 * the popup's TournyRegisterCommand calls and starts at zero, since xUnit builds a new instance
 * for each test.
 */
using System;
using System.IO;
using System.Linq;
using Rg.Plugins.Popup.Services;
using torvivex;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Tournament;
using torvivex.Views.GlobalTournaments;
using TorvivexPhone;
using TorvivexServer;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The tournament registration popup, opened over the lobby as the tournament pages open it,
    /// against the server stand-in (balances from CREDITINFO: cash 2500, tournament chips 500,
    /// VIP points 300; MinLimit 11; tickets "20931 | Weekly Freeroll" and "20947").
    /// </summary>
    [Collection("stand-ins")]
    public class TourneyRegistrationTests
    {
        readonly StandIns standIns;
        int registerCommands;

        public TourneyRegistrationTests(StandIns standIns)
        {
            this.standIns = standIns;
            Start(standIns);
            Phone.Run(() => PopupNavigation.Instance.PopAllAsync());
            // Waits for the balances from CREDITINFO, since the payment checks compare against
            // them.
            Assert.True(StandIns.Eventually(() => App.objMainUserViewModel.VIPChips == 300 && App.objMainUserViewModel.PlayerTourneyChips == 500));
        }

        /// <summary>
        /// Chips 100 and VIP points 50 both lie within the 500 and 300 balances, and "10-1" appears
        /// in the confirm text as written.
        /// </summary>
        static TournamentInfo Sunday() => new TournamentInfo
        {
            Tournamentid = "501",
            TournamentName = "Sunday Special",
            BuyIn = "10-1",
            TourneyChips = 100,
            VipPoints = 50,
            IsFreeRoll = "N",
            IsAllowRegWithTournyChip = true,
            IsAllowRegWithVIPPoints = true,
            AcceptTicket = "Y",
            GenericTicket = "Y",
            SpecificTicket = "Y",
        };

        /// <summary>
        /// Opens the popup the way its caller does and waits for the server's registration status
        /// (and the tickets, when the tournament takes them).
        /// </summary>
        TournamentRegistration Open(TournamentInfo info)
        {
            TournamentRegistration page = null;
            Phone.Run(() =>
            {
                page = new TournamentRegistration();
                page.tournamentInfo = info;
                // Counts each time the popup raises its register callback.
                page.TournyRegisterCommand += () => registerCommands++;
                page.IsPageOpen = true;
                return PopupNavigation.Instance.PushAsync(page);
            });
            var vm = (TournamentViewModel)page.BindingContext;
            // Both replies must be in before the popup's default choice is read.
            Assert.True(StandIns.Eventually(() => vm.playerRegStatus != null && (info.AcceptTicket != "Y" || vm.tourTickets != null)));
            Phone.Flush();
            return page;
        }

        /// <summary>
        /// The expected line: the ticket field is empty for chips, points or cash, and the payment
        /// code comes second to last, with the IP and device from ModCommon.
        /// </summary>
        static string Registration(string ticket, string code) =>
            "REGISTERPLAYER\t501\tplayer@test\t" + ticket + "\tR\t" + ModCommon.MyIPAddress + "\t" + code + "\t" + ModCommon.CurrentDevice;

        /// <summary>Taps OK and returns the lines the main socket got from then on.</summary>
        string[] TapOk(int expectLines)
        {
            int before = standIns.Server.ReceivedLines.Count;
            Do(() => Screen.Tap("OK"));
            // Waits for the expected count, or only 300 ms when none is expected, so a stray line
            // could still show up; the poll's result is ignored because tests assert on the
            // returned lines.
            StandIns.Eventually(() => standIns.Server.ReceivedLines.Count >= before + expectLines, expectLines == 0 ? 300 : 5000);
            // Only registration and credit lines are kept, so other socket traffic does not change
            // the arrays.
            return standIns.Server.ReceivedLines.Skip(before).Where(l => l.StartsWith("REGISTERPLAYER") || l == "CREDITINFO").ToArray();
        }

        static bool Shows(string text) => StandIns.Eventually(() => Render().Contains(text));

        static bool PopupOpen() => Render().Contains("== popup TournamentRegistration ==");

        /// <summary>
        /// A second server stand-in for the web API with the usual data but one reply changed, for
        /// the registration statuses and ticket lists the usual data does not give.
        /// </summary>
        GameServer ServerWith(string apiName, string json)
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            foreach (string file in Directory.GetFiles(Path.Combine(StandIns.RepoRoot, "stubs/Server/data")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // Overwrites one reply of the copied stub data.
            File.WriteAllText(Path.Combine(folder, apiName + ".json"), json);
            var server = new GameServer(folder, "") { Quiet = true };
            server.Start();
            // The popup's API calls go to this server until WebAPi is set again.
            ModCommon.WebAPi = server.ApiBase;
            return server;
        }

        /// <summary>
        /// Only REGALWD, MinLimit and WithOutTicket vary between the tests.
        /// </summary>
        static string RegStatus(string REGALWD, string MinLimit, string WithOutTicket = "false") =>
            "{\"TournamentType\":\"R\",\"MinLimit\":\"" + MinLimit + "\",\"REGALWD\":\"" + REGALWD + "\",\"WithOutTicket\":\"" + WithOutTicket + "\",\"AcceptTicket\":\"Y\"}";

        [Fact]
        public void PayCash_SendsRegisterPlayerThenCreditInfo_AndCloses()
        {
            Open(Sunday());
            // The buy-in and the 2500 cash balance are shown with the ₹ sign.
            Assert.Contains("\"₹10-1\"", Render());
            Assert.Contains("\"₹2500\"", Render());

            Do(() => Screen.Tap("Pay Cash"));
            Assert.Contains("LblAvailableTicket \"Do you wish to pay 10-1 for this event?\"", Render());
            string[] sent = TapOk(2);

            // REGISTERPLAYER comes before CREDITINFO.
            Assert.Equal(new[] { Registration("", "RM"), "CREDITINFO" }, sent);
            Assert.True(StandIns.Eventually(() => !PopupOpen()));
            // Registering raises the callback once.
            Assert.Equal(1, registerCommands);
        }

        [Fact]
        public void TournamentChipsAndVipPoints_SendTheirPaymentCodes()
        {
            Open(Sunday());
            Do(() => Screen.Tap("Tournament Chips"));
            Assert.Contains("\"Do you wish to pay by Tournament chips 100 for this event?\"", Render());
            Assert.Equal(new[] { Registration("", "TC"), "CREDITINFO" }, TapOk(2));

            // The first registration closed the popup, so it is opened again.
            Open(Sunday());
            Do(() => Screen.Tap("VIP Points"));
            Assert.Contains("\"Do you wish to pay by VIP Points 50 for this event?\"", Render());
            Assert.Equal(new[] { Registration("", "VP"), "CREDITINFO" }, TapOk(2));
            Assert.False(PopupOpen());
        }

        [Fact]
        public void Ticket_FirstOneIsOffered_AnotherIsPicked_AndOnlyItsNumberIsSent()
        {
            Open(Sunday());
            // With tickets accepted, the first ticket is preselected and the popup says so.
            Assert.Contains("LblTicketName \"20931 | Weekly Freeroll\"", Render());
            Assert.Contains("\"Congratulations!!! You already have a ticket for this tournament.\"", Render());
            // Only the ticket number before " | " is sent.
            Assert.Equal(new[] { Registration("20931", "TK"), "CREDITINFO" }, TapOk(2));

            Open(Sunday());
            Do(() => Screen.Tap("LblTicketName"));
            Assert.Contains("Picker TicketPicker \"Choose Ticket\"", Render());
            // Picking the second entry replaces the label and closes the picker.
            Do(() => Screen.Pick("TicketPicker", 2));
            Assert.Contains("LblTicketName \"20947\"", Render());
            Assert.DoesNotContain("TicketPicker", Render());
            Assert.Equal(new[] { Registration("20947", "TK"), "CREDITINFO" }, TapOk(2));
        }

        [Fact]
        public void Freeroll_WithNoMinimumAndNoTicketNeeded_SendsTheFreerollTicket()
        {
            using (ServerWith("GetTournamentRegStatus", RegStatus("Y", "0", WithOutTicket: "true")))
            {
                TournamentInfo info = Sunday();
                info.BuyIn = "FREEROLL";
                info.IsFreeRoll = "Y";
                info.AcceptTicket = "N";
                Open(info);
                // A freeroll with no minimum that needs no ticket sends FREEROLLTICKET with code
                // O.
                Assert.Equal(new[] { Registration("FREEROLLTICKET", "O"), "CREDITINFO" }, TapOk(2));
            }
        }

        [Fact]
        public void Refusals_AreShown_AndNothingIsSent()
        {
            using (ServerWith("GetTournamentRegStatus", RegStatus("N", "11")))
            {
                Open(Sunday());
                // REGALWD "N" refuses with the already-registered message: nothing is sent and the
                // popup stays.
                Assert.Empty(TapOk(0));
                Assert.True(Shows("\"You are already Registered for this tournament\""));
                Assert.True(PopupOpen());
            }
            // A MinLimit of 5000 makes chips, VIP points and cash each refused in turn.
            using (ServerWith("GetTournamentRegStatus", RegStatus("Y", "5000")))
            {
                Open(Sunday());
                Do(() => Screen.Tap("Tournament Chips"));
                Assert.Empty(TapOk(0));
                Assert.True(Shows("\"Not enough tourney chips to register\""));
                Do(() => Screen.Tap("VIP Points"));
                Assert.Empty(TapOk(0));
                Assert.True(Shows("\"Not enough VIP points to register\""));
                Do(() => Screen.Tap("Pay Cash"));
                Assert.Empty(TapOk(0));
                Assert.True(Shows("\"Not Enough Balance to register\""));
            }
            // An empty ticket list leaves the placeholder name, and "Use Tickets" is refused.
            using (ServerWith("GetTourTicketList", "[]"))
            {
                Open(Sunday());
                Assert.Contains("LblTicketName \"No Ticket Found\"", Render());
                Assert.Contains("\"You don't have any ticket for this tournament.\"", Render());
                Do(() => Screen.Tap("Use Tickets"));
                Assert.Empty(TapOk(0));
                Assert.True(Shows("\"You don't have any ticket for this tournament\""));
            }
        }

        [Fact]
        public void Deposit_OpensTheCashierOnItsDepositTab_AndClosesThePopup()
        {
            Open(Sunday());
            // Deposit raises the same callback as registering, closes the popup and opens the
            // cashier on DEPOSIT.
            Do(() => Screen.Tap("Deposit"));
            Phone.Flush();

            Assert.True(Shows("== modal CashierHomePage \"DEPOSIT\" =="));
            Assert.False(PopupOpen());
            Assert.True(App.objMainUserViewModel.isBackBtnVisible);
            Assert.Equal(1, registerCommands);
        }

        [Fact]
        public void PaymentOption_FollowsTheBalances()
        {
            // A freeroll selects every option the balances cover; chips come before VIP points.
            TournamentInfo freeroll = Sunday();
            freeroll.IsFreeRoll = "Y";
            freeroll.AcceptTicket = "N";
            Open(freeroll);
            // Both options are covered and chips come first, so TC is sent.
            Assert.Equal(new[] { Registration("", "TC"), "CREDITINFO" }, TapOk(2));

            // Chips not covered (1000 > 500): VIP points.
            freeroll.TourneyChips = 1000;
            Open(freeroll);
            Assert.Equal(new[] { Registration("", "VP"), "CREDITINFO" }, TapOk(2));

            // Cash not covering the summed buy-in (2000 + 1000 > 2500): no option is selected and
            // nothing is sent; the refusal is the balance one, though the ticket name is the
            // placeholder.
            TournamentInfo dear = Sunday();
            dear.BuyIn = "2000-1000";
            dear.AcceptTicket = "N";
            dear.IsAllowRegWithTournyChip = dear.IsAllowRegWithVIPPoints = false;
            Open(dear);
            Assert.Contains("LblAvailableTicket \"Not enough balance to register.\"", Render());
            // With no option selected, OK sends nothing.
            Assert.Empty(TapOk(0));
            Assert.True(Shows("\"Not Enough Balance to register\""));
        }
    }
}
