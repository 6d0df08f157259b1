using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Services;
using torvivex.Models;
using torvivex.Views.Chat;
using torvivex;
using torvivex.UtilityClasses;
using TorvivexPhone;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// Playing at the table where I sit at seat 1 (buy-in 500).
    /// </summary>
    public partial class TableTests
    {
        void SitDown()
        {
            // A message shown a moment ago covers the table until it closes, as on the phone.
            Assert.True(StandIns.Eventually(() => !Render().Contains("== popup PopupPage ==")));
            SitAtSeatOne("500");
            Assert.True(Shows("ChipsLabel \"500\""));
        }

        void MyTurn(string line = "MOVE\t1\t10\t20\tY\tY")
        {
            Server(line);
            Assert.True(Shows("PlayerActionButton"));
        }

        [Fact]
        public void TurnButtons_AndCallTime_SendTheirCommands_AChaalLeavingUnderOneTakesTheWholeStack()
        {
            SitDown();
            MyTurn();
            Do(() => Screen.Tap("Call Time"));
            Assert.True(Received("STARTCALLTIME"));
            Do(() => Screen.Tap("Pack"));
            Assert.True(Received("FOLD\tplayer@test\t101"));
            Assert.DoesNotContain("PlayerActionButton", Render());
            Assert.DoesNotContain("\"Call Time\"", Render());

            MyTurn();
            Do(() => Screen.Tap("Blind 10"));
            Assert.True(Received("SAVEBETVALUE\t10"));
            Assert.True(Received("BET\tplayer@test\t10"));
            MyTurn();
            Do(() => Screen.Tap("Show"));
            Assert.True(Received("SHOWCARD\tplayer@test"));
            MyTurn();
            Do(() => Screen.Tap("Side Show"));
            Assert.True(Received("SIDESHOW\tplayer@test"));

            Server("PLAYERCHIPS\t1\t20.5");
            Assert.True(Shows("ChipsLabel \"20.5\""));
            MyTurn();
            Do(() => Screen.Tap("Chaal 20"));
            Assert.True(Received("CHAAL\tplayer@test\t20.5"));
        }

        [Fact]
        public void SideShow_AskedOfMe_AcceptedOrDeclined_ThenItsResult()
        {
            SitDown();
            Server("SIDESHOWREQUEST\tRavi");
            Assert.True(Shows("SideShowLabel \"Side Show By Ravi\""));
            Do(() => Screen.Tap("Accept"));
            Assert.True(Received("ACCEPTSIDESHOW"));
            Server("SIDESHOWREQUEST\tRavi");
            Assert.True(Shows("\"Reject\""));
            Do(() => Screen.Tap("Reject"));
            Assert.True(Received("DECLINESIDESHOW"));

            Server("SIDESHOWRESULT\tRavi\t3&16&29\tPair#2\tplayer@test\t12&25&38\tHigh Card#1\tRavi");
            Assert.True(Shows("== popup TeenPattiSideShowPopup =="));
            string screen = Render();
            Assert.Contains("lblPlayer1HS \"Pair\"", screen);
            Assert.Contains("lblPlayer2HS \"High Card\"", screen);
            Assert.Contains("src=d_29.png", screen);
            Assert.Contains("\"Side Show Winner is : Ravi\"", screen);
            Server("PLAYERHALTOFF");
            Assert.True(StandIns.Eventually(() => !Render().Contains("TeenPattiSideShowPopup")));
        }

        /// <summary>The chat box's lines as "name: text".</summary>
        static string ChatLines()
        {
            string[] lines = Render().Split('\n').SkipWhile(l => !l.Contains("== popup ChatBox")).Where(l => l.Contains(" Label \"")).Select(l => l.Split(" Label ")[1].Trim('"')).ToArray();
            return string.Join("\n", Enumerable.Range(0, lines.Length / 2).Select(i => lines[2 * i] + ": " + lines[2 * i + 1]));
        }

        [Fact]
        public void Chat_RefusedToAnObserver_SentWhenSeated_AndShownWhenReceived()
        {
            Do(() => Screen.Tap("IconChat"));
            Do(() => Screen.Type("ChatEntry", "hello"));
            Do(() => Screen.Tap("Send"));
            Assert.Contains("Observer is not allowed to chat.", Render());
            Do(() => Screen.Tap("Close"));

            SitDown();
            Do(() => Screen.Tap("IconChat"));
            Do(() => Screen.Type("ChatEntry", "hi all"));
            Do(() => Screen.Tap("Send"));
            Assert.True(Received("CHAT\thi all\t1"));
            Server("CHAT\tgood luck\t2");
            Assert.True(StandIns.Eventually(() => ChatLines().Contains("Ravi: good luck")));
            Assert.True(StandIns.Eventually(() => ChatLines().Contains("player@test: hi all")));
            Assert.DoesNotContain(standIns.Server.ReceivedLines, l => l.StartsWith("CHAT\thello"));
        }

        [Fact]
        public void Chat_ShowsLinesInTheSavedChatSettings()
        {
            SettingsImplementationChanges.PlayerChatColor = "#FF0000";
            SettingsImplementationChanges.DealerChatColor = "#00FF00";
            SettingsImplementationChanges.ChatFontSize = "Large";
            try
            {
                Do(() => Screen.Tap("IconChat"));
                Server("CHAT\tgood luck\t2");
                Server("CHAT\tWelcome\t0");
                ChatLine[] lines = null;
                Assert.True(StandIns.Eventually(() =>
                {
                    Phone.Run(() => lines = ((IEnumerable<ChatLine>)((StackLayout)PopupNavigation.Instance.PopupStack.OfType<ChatBox>().Single().Content).Children.OfType<ListView>().Single().ItemsSource).ToArray());
                    return lines.Length == 2;
                }));
                Assert.Equal(Color.FromHex("#FF0000"), lines[0].TextColor);
                Assert.Equal("Dealer", lines[1].PlayerName);
                Assert.Equal(Color.FromHex("#00FF00"), lines[1].TextColor);
                Assert.Equal(Device.GetNamedSize(NamedSize.Large, typeof(Label)), lines[0].FontSize);
            }
            finally
            {
                SettingsImplementationChanges.PlayerChatColor = SettingsImplementationChanges.DefaultPlayerChatColor;
                SettingsImplementationChanges.DealerChatColor = SettingsImplementationChanges.DefaultDealerChatColor;
                SettingsImplementationChanges.ChatFontSize = SettingsImplementationChanges.DefaultChatFontSize;
            }
        }

        [Fact]
        public void Emoji_ToAPlayerIsRateLimited_ToMyselfIsNot_AndAReceivedOneFlies()
        {
            SitDown();
            TapInside("Player2");
            Assert.True(Shows("== popup ShowOtherProfileData =="));
            Do(() => Screen.Tap("Emoji 3"));
            Assert.True(Received("EMOJI\tplayer@test\t3\t2"));
            TapInside("Player2");
            Do(() => Screen.Tap("Emoji 4"));
            Assert.Contains("Emoji can not send so frequently", Render());
            Assert.DoesNotContain("EMOJI\tplayer@test\t4\t2", standIns.Server.ReceivedLines);

            TapInside("Player1");
            Assert.True(Shows("== popup ShowOwnProfileData =="));
            Do(() => Screen.Tap("Emoji 2"));
            Assert.True(Received("EMOJI\tplayer@test\t2\t1"));

            Server("EMOJI\tmeera@torvivex.test\t2\t5\t4");
            Assert.True(StandIns.Eventually(() => LineAfter("Player2").Contains("EmojiImage src=Selfemoji5.png")));
            Assert.True(Shows("EmojiMover4 src=blank.png"));

            SettingsImplementationChanges.DisableEmoticons = true;
            try
            {
                TapInside("Player1");
                Do(() => Screen.Tap("Emoji 6"));
                Assert.Contains("Emoticons Disable.", Render());
            }
            finally
            {
                SettingsImplementationChanges.DisableEmoticons = false;
            }
        }

        [Fact]
        public void TopUp_FromTheMenuOrWhenAsked_ReloadsAndComesBack()
        {
            Do(() => Screen.Tap("icon_menu.png"));
            Do(() => Screen.Tap("Top Up"));
            Assert.Contains("Sit at table first", Render());

            SitDown();
            Do(() => Screen.Tap("icon_menu.png"));
            Do(() => Screen.Tap("Top Up"));
            Assert.Contains("\"Table Credit : 500\"", Render());
            Do(() => Screen.Type("AmountEntry", "200"));
            Do(() => Screen.Tap("OK"));
            Assert.True(Received("RELOADCREDIT\tplayer@test\t200\t101"));
            Assert.True(Received("BACK\tplayer@test\t101"));

            Server("ASK_CREDIT");
            Assert.True(Shows("\"Top Up\""));
        }

        [Fact]
        public void SitOut_Back_AndStandUp()
        {
            Do(() => Screen.Tap("icon_menu.png"));
            Do(() => Screen.Tap("Sit Out"));
            Assert.Contains("Sit at table first", Render());

            SitDown();
            Do(() => Screen.Tap("icon_menu.png"));
            Do(() => Screen.Tap("Sit Out"));
            Assert.True(Received("SITOUT\tplayer@test\t101"));
            Assert.Contains("You'll sitout from next hand.", Render());

            Server("PLAYERCHIPS\t1\t10");
            Server("IS_SITOUT\t1");
            Assert.True(Shows("\"I'm Back\""));
            Do(() => Screen.Tap("I'm Back"));
            Assert.Contains("You are out of chips, please reload to join the game.", Render());
            Do(() => Screen.Tap("Stand Up"));
            Assert.True(Received("CHANGESEAT"));
            Assert.True(Shows("\"You have stood up.\""));

            Server("PLAYERCHIPS\t1\t300");
            Server("IS_SITOUT\t1");
            Assert.True(Shows("\"I'm Back\""));
            Do(() => Screen.Tap("I'm Back"));
            Assert.True(Received("BACK\tplayer@test\t101"));
        }

        [Fact]
        public void Leave_NotOnMyTurn_ThenThroughTheExitPopup_InAHandOrNot()
        {
            string stdin = new System.IO.FileInfo("/proc/self/fd/0").LinkTarget;
            SitDown();
            Server("DEALCARDS\t1&-1&-1&-1\t2&-1&-1&-1");
            Assert.True(StandIns.Eventually(() => Render().Split('\n').Count(l => l.Contains("src=CardBack.png")) == 6));
            MyTurn();
            Do(() => Screen.Tap("IconCross_TableTab.png"));
            Assert.Contains("Please take action before leaving the table.", Render());
            Do(() => Screen.Tap("icon_menu.png"));
            Do(() => Screen.Tap("Lobby"));
            Assert.Contains("TeenPattiGameTableView", Render());

            Do(() => Screen.Tap("Pack"));
            Do(() => Screen.Tap("IconCross_TableTab.png"));
            Assert.True(Shows("\"You are in a hand. Do you want to leave the table?\""));
            Do(() => Screen.Tap("No"));
            Server("CLEARTABLE");
            Assert.True(StandIns.Eventually(() => !Render().Contains("src=CardBack.png")));
            Do(() => Screen.Tap("IconCross_TableTab.png"));
            Assert.True(Shows("\"Do you want to leave the table?\""));
            Do(() => Screen.Tap("Yes"));
            Assert.True(Received("LOGGEDOUTPLAYER\t7\t101\tplayer@test\t1"));
            Assert.True(StandIns.Eventually(() => !ModCommon.ActiveGameList.ContainsKey("101")));
            Assert.Contains("== NavigationPage > NewGameLobby ==", Render());
            // The closed table's collection leaves the program's input open.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            Assert.Equal(stdin, new System.IO.FileInfo("/proc/self/fd/0").LinkTarget);
        }

        [Fact]
        public void Logout_EndsTheOpenTablesConnections()
        {
            var unsent = new List<string>();
            System.Action<string> log = line => { lock (unsent) unsent.Add(line); };
            standIns.Server.Logged += log;
            Do(() => Screen.Tap("icon_menu.png"));
            Do(() => Screen.Tap("Lobby"));
            Do(() => Screen.Tap("icon_menu"));
            Do(() => Screen.Tap("LOGOUT"));
            Do(() => Screen.Tap("Yes"));
            Assert.True(Shows("You have logged out."));
            Assert.True(StandIns.Eventually(() =>
            {
                Server("CHAT\thello\t2");
                lock (unsent) return unsent.Contains("SEND (no client connected) CHAT | hello | 2");
            }));
            standIns.Server.Logged -= log;
        }

        [Fact]
        public void WaitingListPage_ShowsTheServersList()
        {
            Server("TABLEFULL\tplayer@test\tYES");
            Assert.True(Shows("\"Wait List (1)\""));
            Do(() => Screen.Tap("Wait List (1)"));
            Assert.True(Shows("\"Farah\""));
            Assert.Contains("\"Kiran\"", Render());
            Assert.Equal("GetWaitingPlayersList {\"TableId\":\"101\"}", LastRequest(standIns, "GetWaitingPlayersList"));
        }

        [Fact]
        public void TableStatistics_AndAPlayersProfile()
        {
            Server("TABLEINFOPLAYER\tRavi~100~20\tMeera~200~-20\t");
            Server("TABLEINFOWATCHER\tAsha|a.png\t");
            // Lines are handled in order: once this one shows, the statistics are in.
            Server("TABLENOTIFICATION\tStatistics in\t0\t1000");
            Assert.True(Shows("\"Statistics in\""));
            Do(() => Screen.Tap("IconStats"));
            Assert.True(Shows("LblHeader \"Table 101 Stats\""));
            string screen = Render();
            screen = screen.Substring(screen.IndexOf("== popup PlayerRealtimeResult"));
            Assert.Contains("Label \"Meera\"", screen);
            Assert.Contains("\"-20\"", screen);
            Assert.Contains("\"Asha\"", screen);

            Do(() => Screen.Tap("Close"));
            SitDown();
            TapInside("Player2");
            Assert.True(Shows("== popup ShowOtherProfileData =="));
            Assert.Contains("\"ID : 7\"", Render());
        }

        [Fact]
        public void TableSettings_AutoMuckSent_AutoPostBlindOnOnceABlindIsPosted()
        {
            SitDown();
            Do(() => Screen.Tap("IconSlider"));
            Do(() => Screen.Tap("Settings"));
            Assert.Contains("LblAutoPostBlind \"Off\"", Render());
            Do(() => Screen.Tap("BtnAutoMuck"));
            Assert.True(Received("AUTOMUCK\tplayer@test\tTrue"));
            Do(() => Screen.Tap("Close"));

            Server("POSTBIGBLIND\tplayer@test\t1\t20\t0\t0\t0");
            Assert.True(Shows("\"Post BB\""));
            Do(() => Screen.Tap("Post BB"));
            Assert.True(Received("POSTBIGBLIND\tplayer@test\t10"));
            Do(() => Screen.Tap("IconSlider"));
            Do(() => Screen.Tap("Settings"));
            Assert.Contains("LblAutoPostBlind \"On\"", Render());
        }

        [Fact]
        public void Host_StartsTheTable_TheDealerOfADealerChoiceTablePicksTheGame()
        {
            SitDown();
            Server("DEALERBTN\t2");
            Server("STARTTABLE");
            Assert.True(Shows("\"Start Table\""));
            Assert.DoesNotContain("DealerChoicePanel", Render());
            Do(() => Screen.Tap("Start Table"));
            Assert.True(Received("STARTTABLE"));
            Assert.DoesNotContain("\"Start Table\"", Render());

            Server("STARTTABLE");
            Assert.True(Shows("\"Start Table\""));
            Server("SHUFFLECARDS");
            Assert.True(StandIns.Eventually(() => !Render().Contains("\"Start Table\"")));

            Server("DEALERBTN\t1");
            Assert.True(Shows("== popup DealerChoicePanel =="));
            Do(() => Screen.Tap("Muflis"));
            Assert.True(Received("DEALERCHOICE\tMuflis"));
        }

        [Fact]
        public void LuckyWinner_IsNotForAnObserver()
        {
            Do(() => Screen.Tap("IconLuckyWinner"));
            Assert.Contains("Not permitted while observing table", Render());
        }
    }
}
