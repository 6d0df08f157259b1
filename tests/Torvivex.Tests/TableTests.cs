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
    /// The Teen Patti table opened from the lobby, the server stand-in playing the table's socket.
    /// </summary>
    [Collection("stand-ins")]
    public partial class TableTests
    {
        readonly StandIns standIns;
        int table;

        public TableTests(StandIns standIns)
        {
            this.standIns = standIns;
            Start(standIns);
            // An empty default makes a seat tap open the CreditForm buy-in popup; one test sets
            // "SITMINILIMIT" to skip the popup, and this reset keeps that static setting from
            // reaching other tests.
            SettingsImplementationChanges.DefaultCreditSit = "";
            Do(() => Screen.Pick("GameTableList", 1));
            // Waits for a seat name sent by the server, so the table's connection exists before
            // the count is read.
            Assert.True(StandIns.Eventually(() => Render().Contains("\"Meera\"")));
            // The count is read only after the table rendered its seats, and it stays fixed for
            // the whole test.
            table = standIns.Server.Connections;
        }

        void Server(string line) => standIns.Server.Send("@" + table + " " + line);

        /// <summary>
        /// Polled rather than checked once, since the client renders asynchronously; the bool goes
        /// to Assert.True.
        /// </summary>
        bool Shows(string text) => StandIns.Eventually(() => Render().Contains(text));

        /// <summary>
        /// Matches a whole received line, so every tab-separated field must agree.
        /// </summary>
        bool Received(string line) => StandIns.Eventually(() => standIns.Server.ReceivedLines.Contains(line));

        /// <summary>Sets a value of the table on top as its row would bring it.</summary>
        static void SetOfViewModel(string property, string value)
        {
            // ModalStack.Last() is the table on top, which matters once two tables are open.
            object page = Application.Current.MainPage.Navigation.ModalStack.Last();
            // The view model sits in a non-public instance field; if no field has that name,
            // GetField returns null and this line throws.
            object vm = page.GetType().GetField("objGameTablesViewModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
            // The property is found by name and must take a string.
            vm.GetType().GetProperty(property).SetValue(vm, value);
        }

        /// <summary>A tap on the element on the line after the one naming it (a seat's panel).</summary>
        static void TapInside(string name)
        {
            // The line below the name begins with the element to tap; its first space-separated
            // word is kept and any trailing '*' is stripped.
            string target = LineAfter(name).Trim().Split(' ')[0].TrimEnd('*');
            Do(() => Screen.Tap(target));
        }

        /// <summary>The highlight image of a table's tab, two lines above its label.</summary>
        static string TabImage(string tableId)
        {
            string[] lines = Render().Split('\n');
            // With no tab labelled tableId, FindIndex gives -1, the index becomes -3 and the
            // lookup throws.
            return lines[System.Array.FindIndex(lines, l => l.Contains("Label \"" + tableId + "\"")) - 2];
        }

        void SitAtSeatOne(string buyIn)
        {
            TapInside("Player1");
            // The RESERVE must arrive before the popup is checked; its last field, 1000, is the
            // table's maximum that the buy-in is checked against.
            Assert.True(Received("RESERVE\tplayer@test\t1\t7\t101\t0\tPlayMoney\t10\t1280\t1000"));
            Assert.True(Shows("== popup CreditForm =="));
            // No outcome is asserted here; callers check the seat or the refusal.
            Do(() => Screen.Type("AmountEntry", buyIn));
            Do(() => Screen.Tap("OK"));
        }

        [Fact]
        public void OpenTable_ShowsItsNameLimitsAndTheServersSeats()
        {
            // The server's seat list as rendered: one named player with chips abbreviated to
            // "4.2K" and three open seats.
            string screen = Render();
            Assert.Contains("== modal TeenPattiGameTableView ==", screen);
            Assert.Contains("lblTableName \"Royal Boot 10\"", screen);
            Assert.Contains("lblBoot \"Boot: 10\"", screen);
            Assert.Contains("lblBlinds \"Limits: 100 / 1000\"", screen);
            Assert.Contains("NameLabel \"Ravi\"", screen);
            Assert.Contains("ChipsLabel \"4.2K\"", screen);
            Assert.Equal(3, screen.Split('\n').Count(l => l.Contains("StatusLabel \"Seat here\"")));
        }

        [Fact]
        public void BuyIn_OutsideTheLimitsIsRefused_ThenSeatsMe()
        {
            // 5000 is above the 1000 maximum, so the popup stays and shows the range.
            SitAtSeatOne("5000");
            Assert.Contains("Amount must be between 100 and 1000", Render());

            Do(() => Screen.Type("AmountEntry", "500"));
            Do(() => Screen.Tap("OK"));
            // 500 lies within 100–1000 and goes into the LOGIN as the buy-in.
            Assert.True(Received("LOGIN\tplayer@test\t1\t7\t101\t500\tP\t10\t1280\t100"));
            string[] lines = standIns.Server.ReceivedLines.ToArray();
            // LastIndexOf with login as its start searches backwards, so it finds the latest
            // UNRESERVE at or before the LOGIN; InRange 0..login-1 fails on -1 (none) and so
            // proves the UNRESERVE came first.
            int login = System.Array.LastIndexOf(lines, "LOGIN\tplayer@test\t1\t7\t101\t500\tP\t10\t1280\t100");
            Assert.InRange(System.Array.LastIndexOf(lines, "UNRESERVE\tplayer@test\t1", login), 0, login - 1);
            // After the login the client also sends the auto-blind and muck settings.
            Assert.True(Received("AUTOPOSTBLINDON\tplayer@test"));
            Assert.True(Received("AUTOMUCK\tplayer@test\tFalse"));
            Assert.True(Shows("NameLabel \"player@test\""));
            // The seat shows the buy-in of 500.
            Assert.Contains("ChipsLabel \"500\"", Render());
        }

        [Fact]
        public void BuyIn_ClosedOrTheReserveUnsent_GivesTheSeatBack_AndSitMinimumNeedsNoPopup()
        {
            // A table whose maximum the RESERVE line cannot read: nothing is sent, and the seat
            // can be tapped again.
            SetOfViewModel("MaxLimit", "");
            TapInside("Player1");
            // No popup opened, so the seat was never reserved and can be tapped again.
            Assert.DoesNotContain("CreditForm", Render());
            // The real maximum is restored before the next tap.
            SetOfViewModel("MaxLimit", "1000");

            TapInside("Player1");
            Assert.True(Shows("== popup CreditForm =="));
            // The lines are counted rather than matched, since earlier lines may already hold the
            // same UNRESERVE; Close must add one more.
            int before = standIns.Server.ReceivedLines.Count(l => l == "UNRESERVE\tplayer@test\t1");
            Do(() => Screen.Tap("Close"));
            Assert.True(StandIns.Eventually(() => standIns.Server.ReceivedLines.Count(l => l == "UNRESERVE\tplayer@test\t1") == before + 1));
            // All three open seats, seat 1 included, read "Seat here" again.
            Assert.True(StandIns.Eventually(() => Render().Split('\n').Count(l => l.Contains("\"Seat here\"")) == 3));

            // With SITMINILIMIT the client sits at the minimum at once: the LOGIN carries 100 and
            // no popup opens.
            SettingsImplementationChanges.DefaultCreditSit = "SITMINILIMIT";
            TapInside("Player3");
            Assert.True(Received("LOGIN\tplayer@test\t3\t7\t101\t100\tP\t10\t1280\t100"));
            Assert.DoesNotContain("CreditForm", Render());
        }

        [Fact]
        public void SeatOfferedFromTheWaitList_IsTakenOrDeclined()
        {
            // The offer names the player in upper case; the client still matches it and reserves
            // seat 3 under its lower-case login.
            Server("SEATAVAILABLE\tPLAYER@TEST\t3");
            Assert.True(Received("RESERVE\tplayer@test\t3\t7\t101\t0\tPlayMoney\t10\t1280\t1000"));
            Assert.True(Shows("StatusLabel \"Reserved\""));
            // Splitting on the header and skipping the first part leaves one piece for each
            // occurrence, so Single asserts exactly one buy-in popup.
            Assert.Single(Render().Split("== popup CreditForm ==").Skip(1));

            // The seat is declined through MessagingCenter, using the message name as sender, and
            // the client answers with the seat number and the login.
            Do(() => MessagingCenter.Send("NOTACCEPTSEAT", "NOTACCEPTSEAT"));
            Assert.True(Received("NOTACCEPTEDSEAT\t3\tplayer@test"));
        }

        [Fact]
        public void WaitList_JoinShowsMyRankAndTheCount()
        {
            // A full table brings up the wait-list control, showing an empty line and a count of
            // 1.
            Server("TABLEFULL\tplayer@test\tYES");
            Assert.True(Shows("JoinWaitListLabel \"There is no player in line\""));
            Assert.True(Shows("\"Wait List (1)\""));

            Do(() => Screen.Tap("Join Wait List"));
            // JOINWAIT carries the login and table 101.
            Assert.True(Received("JOINWAIT\tplayer@test\t101"));
            Assert.True(Shows("WaitRankLabel \"You are at #1 position.\""));
            Assert.Contains("\"Unjoin Wait List\"", Render());

            Do(() => Screen.Tap("Unjoin Wait List"));
            Assert.True(Received("UNJOINWAIT\tplayer@test\t101"));
            // Unjoining removes the whole action control, not only the rank label.
            Assert.True(StandIns.Eventually(() => !Render().Contains("CSTActionControl ActionControl")));
        }

        [Fact]
        public void Hand_PlayedByTheServer_IsReadOffTheTable()
        {
            SitAtSeatOne("500");
            Assert.True(Shows("ChipsLabel \"500\""));
            Server("SHUFFLECARDS");
            string screens = "";
            // screens collects every polled render, so the shuffle sound passes if any one render
            // showed it.
            Assert.True(StandIns.Eventually(() => (screens += Render()).Contains("(sound CARDSHUFF.mp3)")));
            Server("POTAMT\t30\t0\t0\t0\t1");
            Server("DEALCARDS\t1&-1&-1&-1\t2&-1&-1&-1\t4&-1&-1&-1");
            Server("JOKERCARD\t14\t-1\t-1");
            Server("TABLENOTIFICATION\tBoot collected\t0\t3000");
            Assert.True(Shows("lblMainPot \"Pot: 30\""));
            Assert.True(Shows("CardImage src=JK_1.png"));
            Assert.True(Shows("NotificationLabel \"Boot collected\""));
            // Nine backs: three dealt seats with three each, as the Seen test gets 6 for two
            // seats.
            Assert.True(StandIns.Eventually(() => Render().Split('\n').Count(l => l.Contains("src=CardBack.png")) == 9));

            // MOVE for seat 1 brings up the player's action button reading "Chaal 20".
            Server("MOVE\t1\t10\t20\tY\tN");
            Assert.True(Shows("\"Chaal 20\""));
            Do(() => Screen.Tap("Chaal 20"));
            Assert.True(Received("CHAAL\tplayer@test\t20"));
            // Once the move is sent, the action buttons are gone.
            Assert.True(StandIns.Eventually(() => !Render().Contains("PlayerActionButton")));

            Server("PLAYERACTION\t1\tChaal");
            Server("PLAYERCARDS\t2\t3\t16\t29");
            Server("WINNER\t1\t50\t1");
            Assert.True(Shows("ActionLabel \"Chaal\""));
            Assert.True(Shows("src=d_16.png"));
            // CLEARTABLE resets the hand: the pot goes to 0, and the action label, the shown cards
            // and the joker are removed.
            Server("CLEARTABLE");
            Assert.True(Shows("lblMainPot \"Pot: 0\""));
            string screen = Render();
            Assert.DoesNotContain("ActionLabel", screen);
            Assert.DoesNotContain("src=d_16.png", screen);
            Assert.DoesNotContain("JK_1.png", screen);
        }

        [Fact]
        public void SeenCards_AsksForMyCards_AndShowsThemFaceUp()
        {
            SitAtSeatOne("500");
            Assert.True(Shows("ChipsLabel \"500\""));
            Server("DEALCARDS\t1&-1&-1&-1\t2&-1&-1&-1");
            Assert.True(StandIns.Eventually(() => Render().Split('\n').Count(l => l.Contains("src=CardBack.png")) == 6));
            // Exactly one Seen button appears once the player's cards are dealt.
            Assert.Single(Render().Split("SeenButton").Skip(1));

            Do(() => Screen.Tap("Seen"));
            Assert.True(Received("SEEMYCARDS"));
            Assert.True(Received("SEENRESENDBTNS"));
            Assert.True(Shows("src=d_12.png"));
            Assert.Contains("src=d_25.png", Render());
            Assert.Contains("src=d_38.png", Render());
        }

        [Fact]
        public void TwoTables_TheTabBarBringsEitherToTheFront()
        {
            // Hides the open table so the lobby list can be picked again; the first table stays in
            // ActiveGameList.
            Do(() => MessagingCenter.Send((App)Application.Current, "ShowTableGameTable", false));
            Do(() => Screen.Pick("GameTableList", 2));
            Assert.True(Shows("lblTableName \"Jhandu Night\""));
            Assert.Equal(2, ModCommon.ActiveGameList.Count);
            // "src=HIGHTLIGHT" cannot match the other tab's "src=DNTHIGHTLIGHT", so the two checks
            // tell front from back.
            Assert.Contains("src=DNTHIGHTLIGHT", TabImage("101"));
            Assert.Contains("src=HIGHTLIGHT", TabImage("102"));

            // Tapping the first table's tab label brings it to the front.
            Do(() => Screen.Tap("101"));
            Assert.True(Shows("lblTableName \"Royal Boot 10\""));
            Assert.Contains("src=HIGHTLIGHT", TabImage("101"));
            Assert.Contains("src=DNTHIGHTLIGHT", TabImage("102"));
            // Only the front table is rendered.
            Assert.DoesNotContain("Jhandu Night", Render());
        }

        [Fact]
        public void ServerOutOfReachOrGone_CloseTableViewsOkClosesTheTable()
        {
            Server("/close");
            Assert.True(Shows("\"Could not connect to server!!\""));
            Do(() => Screen.Tap("Ok"));
            // Tapping Ok removes the table from ActiveGameList.
            Assert.True(StandIns.Eventually(() => !ModCommon.ActiveGameList.ContainsKey("101")));

            string port = ModCommon.TEENPATTIPORT;
            // Port 1 refuses the connection, so the second table fails while opening; finally
            // restores the port for the tests that share the collection.
            ModCommon.TEENPATTIPORT = "1";
            try
            {
                Do(() => MessagingCenter.Send((App)Application.Current, "ShowTableGameTable", false));
                Do(() => Screen.Pick("GameTableList", 2));
                Assert.True(Shows("\"Could not connect to server!!\""));
                Do(() => Screen.Tap("Ok"));
                Assert.True(StandIns.Eventually(() => !ModCommon.ActiveGameList.ContainsKey("102")));
                // With no table left, the lobby is shown.
                Assert.Contains("NewGameLobby", Render());
            }
            finally
            {
                ModCommon.TEENPATTIPORT = port;
            }
        }

        [Fact]
        public void Dispatcher_SkipsBadLines_AndFindsMySeatByEmailInAnyCase()
        {
            // A line with an empty command; the client's report of skipping it shows up among the
            // server's received lines.
            Server("\t1");
            // A non-numeric seat is not dropped silently: the dispatch is logged with its fields.
            Server("PLAYERCHIPS\tx\t5");
            Assert.True(StandIns.Eventually(() => standIns.Server.ReceivedLines.Any(l => l.Contains("skipped a line with no command"))));
            Assert.True(StandIns.Eventually(() => standIns.Server.ReceivedLines.Any(l => l.Contains("DispatchCommand PLAYERCHIPS x 5"))));

            // The email in upper case still marks seat 3 as the player's own.
            Server("PLAYERINFO\t3\tPLAYER@TEST\tMe\t700\tSEATED\t1\t");
            Assert.True(Shows("NameLabel \"Me\""));
            TapInside("Player1");
            // While seated at seat 3, a tap on seat 1 is refused with this message.
            Assert.True(Shows("You are already on table"));

            // Once seat 3 is emptied, the player can reserve seat 1.
            Server("EMPTYSEAT\t3");
            Assert.True(StandIns.Eventually(() => Render().Split('\n').Count(l => l.Contains("\"Seat here\"")) == 3));
            TapInside("Player1");
            Assert.True(Received("RESERVE\tplayer@test\t1\t7\t101\t0\tPlayMoney\t10\t1280\t1000"));
            // The buy-in the server's RESERVED opens is on screen before the next test starts.
            Assert.True(Shows("== popup CreditForm =="));
        }
    }
}
