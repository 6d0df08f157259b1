/*
 * Opens the profile's secondary pages directly inside the started app, as their callers would, and
 * checks them through the rendered screen text and the requests the local GameServer records. The
 * confirmation dialog is checked for which buttons reach its PopupClose handler, and the web info
 * pages for the address each caller name loads, including the encrypted session sent to the
 * account page. The career report is checked for its rows and balance colours. The career menu is
 * checked for the favourite it saves, the tournament type it picks, and the message it sends after
 * the price and admin checks. Tests that need other server answers start their own GameServer on a
 * temporary data folder, then point ModCommon.WebAPi back at the shared one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using torvivex;
using torvivex.UtilityClasses;
using torvivex.Views.Career;
using torvivex.Views.CommanPages;
using torvivex.Views.Menu;
using TorvivexPhone;
using TorvivexServer;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The profile's pages (confirmation, web info pages, career report, career menu), each opened
    /// from the started app as its caller opens it.
    /// </summary>
    [Collection("stand-ins")]
    public class ProfilePagesTests
    {
        readonly StandIns standIns;

        public ProfilePagesTests(StandIns standIns)
        {
            this.standIns = standIns;
            // Popups left by an earlier test are cleared before the app starts, so each test's
            // render shows only its own popup.
            Phone.Run(() => PopupNavigation.Instance.PopAllAsync());
            Start(standIns);
        }

        static void OpenPopup(Rg.Plugins.Popup.Pages.PopupPage page) => Phone.Run(() => PopupNavigation.Instance.PushAsync(page));

        /// <summary>
        /// Runs the constructor through Phone.Run, like every other UI step here, and carries the
        /// result out through the captured local.
        /// </summary>
        static T Make<T>(Func<T> create)
        {
            T made = default;
            Phone.Run(() => made = create());
            return made;
        }

        /// <summary>
        /// Reads a named field of the page, public or not. An unknown name makes GetField return
        /// null, and the GetValue call then throws.
        /// </summary>
        static object Field(object holder, string name) =>
            holder.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(holder);

        /// <summary>
        /// Polls until the rendered screen contains the text, for content that only arrives after a
        /// server answer.
        /// </summary>
        static bool Shown(string text) => StandIns.Eventually(() => Render().Contains(text));

        // ---- confirmation ----

        [Fact]
        public void Confirmation_YesReachesTheCaller_NoAndCloseOnlyClose()
        {
            // Counts calls to the PopupClose handler across every dialog this test opens.
            int yes = 0;
            ConfirmationPage Ask()
            {
                var page = Make(() => new ConfirmationPage());
                page.PopupClose += () => { yes++; return Task.CompletedTask; };
                OpenPopup(page);
                return page;
            }

            Ask();
            string screen = Render();
            Assert.Contains("== popup ConfirmationPage ==", screen);
            Assert.Contains("lblCloseAppHeader \"Confirmation\"", screen);
            Assert.Contains("lblBodyMsg \"Are you sure?\"", screen);
            Do(() => Screen.Tap("Yes"));
            Assert.Equal(1, yes);
            // Only Yes reaches the handler, so the count must still be 1 after the No and close
            // taps below.
            Assert.DoesNotContain("ConfirmationPage", Render());

            Ask();
            Do(() => Screen.Tap("No"));
            Ask();
            Do(() => Screen.Tap("ImgClosePopup"));
            Assert.Equal(1, yes);
            Assert.DoesNotContain("ConfirmationPage", Render());
        }

        [Fact]
        public void Confirmation_AnActionThatFails_KeepsTheDialogOpen_AndYesWithoutACallerCloses()
        {
            var page = Make(() => new ConfirmationPage());
            // The throwing handler is an action that fails, and the dialog must stay open after
            // Yes.
            page.PopupClose += () => throw new InvalidOperationException("no session");
            OpenPopup(page);
            Do(() => Screen.Tap("Yes"));
            Assert.Contains("== popup ConfirmationPage ==", Render());
            Do(() => Screen.Tap("No"));

            // This dialog has no PopupClose handler attached, yet Yes still closes it.
            OpenPopup(Make(() => new ConfirmationPage()));
            Do(() => Screen.Tap("Yes"));
            Assert.DoesNotContain("ConfirmationPage", Render());
        }

        // ---- web info pages ----

        [Fact]
        public void WebPages_ShowABlankPageThenTheirAddressOnTheServer()
        {
            Assert.StartsWith("http://127.0.0.1:", ModCommon.BaseURL);
            // Each row pairs the name passed to ProfileWebView with the header and address it must
            // show. A name that is itself an address is loaded as given, under the "Sponser"
            // header.
            var pages = new (string CallFrom, string Header, string Url)[]
            {
                ("PrivacyPolicy", "Privacy Policy", ModCommon.BaseURL + "/APP/privacy-policy.asp"),
                ("FairGaming", "Fair Gaming", ModCommon.BaseURL + "/app/fair-gaming.asp"),
                ("TermsOfServices", "Terms & Condition", ModCommon.BaseURL + "/app/terms.asp"),
                ("http://127.0.0.1:9/sponsor/royal", "Sponser", "http://127.0.0.1:9/sponsor/royal"),
            };
            foreach (var (CallFrom, Header, Url) in pages)
            {
                OpenPopup(Make(() => new ProfileWebView(CallFrom)));
                Assert.Contains("lblHeader \"" + Header + "\"", Render());
                // Before the address loads, the page shows an HTML source.
                Assert.Contains("WebView Browser src=HtmlWebViewSource", Render());
                // The trailing newline makes the match end at the address, so a longer address
                // would fail. CallFrom names the failing row.
                Assert.True(Shown("WebView Browser src=" + Url + "\n"), CallFrom);
                Do(() => Screen.Tap("ImgClosePopup"));
                Assert.DoesNotContain("ProfileWebView", Render());
            }
        }

        [Fact]
        public void MyAccount_CarriesTheEncryptedSession()
        {
            OpenPopup(Make(() => new ProfileWebView("MyAccount")));
            Assert.Contains("lblHeader \"My Account\"", Render());
            string prefix = "WebView Browser src=" + ModCommon.BaseURL + "/myaccount/setSession2.asp?sid=";
            Assert.True(Shown(prefix));
            string line = Render().Split('\n').First(l => l.Contains(prefix));
            // Adding 5 skips past "?sid=" itself.
            string sid = line.Substring(line.IndexOf("?sid=") + 5).Trim();
            // The Base64 session goes URL-encoded, so a '+' or '/' in it reaches the server as sent.
            Assert.DoesNotMatch("[+/=]", sid);
            sid = System.Net.WebUtility.UrlDecode(sid);
            // The app's own cipher (the server stand-in carries a copy of the class).
            dynamic cipher = Activator.CreateInstance(typeof(ModCommon).Assembly.GetType("torvivex.UtilityClasses.Encryption"));
            string[] session = ((string)cipher.Decrypt(sid)).Split('|');
            // The decrypted session is pipe-separated: user name, password, skin ID and "0",
            // followed by an 11-character field.
            Assert.Equal(new[] { "player@test", "secret", App.objMainUserViewModel.SkinID.ToString(), "0" }, session.Take(4));
            Assert.Equal(11, session[4].Length);
        }

        // ---- career report ----

        static ListView ReportList(Career page) => (ListView)((StackLayout)page.Content).Children[1];

        [Fact]
        public void CareerReport_ListsTheServersSessions_BalanceColouredByItsSign()
        {
            Career page = Make(() => new Career());
            Phone.Run(() => Application.Current.MainPage.Navigation.PushAsync(page));
            // "S-1029" is awaited as a sign that the report answer has been applied before the
            // whole screen is checked.
            Assert.True(Shown("\"S-1029\""));
            string screen = Render();
            Assert.Contains("== NavigationPage > Career \"Career\" ==", screen);
            foreach (string text in new[] { "\"Date\"", "\"Session\"", "\"Hands\"", "\"Balance\"", "\"05 Mar 2021\"", "\"S-1042\"", "\"38\"", "\"12,500\"", "\"-4,200\"", "\"0\"" })
                Assert.Contains(text, screen);
            // The report request must name the signed-in player.
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "GetCareerReport")?.Contains("\"Nickname\":\"player@test\"") == true));

            Color[] colours = null;
            // Children[3] of each row's Grid is the balance label. TemplatedItems yields the
            // realised cells in row order.
            Phone.Run(() => colours = ((ITemplatedItemsView<Cell>)ReportList(page)).TemplatedItems
                .Select(c => ((Label)((Grid)((ViewCell)c).View).Children[3]).TextColor).ToArray());
            // Rows follow the report order, so the positive 12,500 is green, -4,200 red and 0
            // white.
            Assert.Equal(new[] { Color.FromHex("#00E500"), Color.Red, Color.White }, colours);
        }

        [Fact]
        public void CareerReport_WithoutAnAnswer_StaysEmpty()
        {
            // An empty data folder gives a server with no prepared answers, so GetCareerReport
            // returns nothing the page can show.
            using (var emptyServer = new GameServer(Directory.CreateTempSubdirectory().FullName, "") { Quiet = true })
            {
                emptyServer.Start();
                ModCommon.WebAPi = emptyServer.ApiBase;
                Career page = Make(() => new Career());
                Phone.Run(() => Application.Current.MainPage.Navigation.PushAsync(page));
                Assert.True(StandIns.Eventually(() => emptyServer.ApiRequests.Any(r => r.StartsWith("GetCareerReport"))));
                // Flush lets any UI work queued by the request finish before the empty list is
                // checked.
                Phone.Flush();
                Assert.Contains("Career \"Career\"", Render());
                Assert.Null(ReportList(page).ItemsSource);
                // Points the app back at the shared server for the tests that follow.
                ModCommon.WebAPi = standIns.Server.ApiBase;
            }
        }

        // ---- career menu ----

        CareerMainMenu OpenMenu(List<string> messages)
        {
            // The subscriber is this test object. Unsubscribing first stops a later OpenMenu call
            // in the same test from recording each message twice, and the price loop below calls
            // it three times.
            Phone.Run(() =>
            {
                foreach (string message in new[] { "ShowZeroPrice", "ShowTournamentAdmin", "ShowTournamentMain" })
                {
                    MessagingCenter.Unsubscribe<CareerMainMenu>(this, message);
                    MessagingCenter.Subscribe<CareerMainMenu>(this, message, s => messages.Add(message));
                }
            });
            CareerMainMenu menu = Make(() => new CareerMainMenu());
            // The menu is a view, so it is hosted in a plain ContentPage to go on the navigation
            // stack.
            Phone.Run(() => Application.Current.MainPage.Navigation.PushAsync(new ContentPage { Content = menu }));
            return menu;
        }

        static double Opacity(CareerMainMenu menu, string image) => ((Image)Field(menu, image)).Opacity;

        /// <summary>
        /// The trailing space keeps other API names that begin with "SetCOBO" out of the count.
        /// </summary>
        int SavedFavourites() => standIns.Server.ApiRequests.Count(r => r.StartsWith("SetCOBO "));

        [Fact]
        public void CareerMenu_SavesTheFavouriteVariant_AndPicksTheTournamentType()
        {
            var messages = new List<string>();
            CareerMainMenu menu = OpenMenu(messages);
            var keys = new List<string>();
            menu.ClubItemClicked += key => keys.Add(key);
            // ShowTournamentMain is the message this test expects from the shared server's
            // answers. Waiting for it means the menu's startup checks have finished.
            Assert.True(StandIns.Eventually(() => messages.Contains("ShowTournamentMain")));
            Assert.Contains("\"Ring Game\"", Render());
            Assert.Contains("\"Tournament\"", Render());

            Do(() => Screen.Tap("Texas Holdem"));
            // The Texas Holdem favourite is sent as FavName "TexasX-" with clone "Texasx", while
            // the app's list keeps it as "TexasX".
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "SetCOBO")?.Contains("\"FavName\":\"TexasX-\",\"FavNameClone\":\"Texasx\",\"FavOption1\":\"Q\",\"FavOption2\":\"Q\"") == true));
            Assert.True(StandIns.Eventually(() => App.Favlist[0].FavName == "TexasX"));
            Assert.Equal(1, Opacity(menu, "RB_TexasImageLB"));

            // Tapping Texas Holdem again must not save again: across the repeat tap and the Omaha
            // tap, only one new SetCOBO is expected.
            int saved = SavedFavourites();
            Do(() => Screen.Tap("Texas Holdem"));
            Do(() => Screen.Tap("Omaha"));
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "SetCOBO")?.Contains("\"FavName\":\"Omaha-\",\"FavNameClone\":\"Omaha\"") == true));
            Assert.Equal(saved + 1, SavedFavourites());
            Assert.True(StandIns.Eventually(() => App.Favlist[0].FavNameClone == "Omaha"));
            // ClubItemClicked fires on every tap, repeats included, so all three taps appear in
            // order.
            Assert.Equal(new[] { "CashGameTexas", "CashGameTexas", "CashGameOmaha" }, keys);

            Do(() => Screen.Tap("SNG"));
            Assert.Equal("Type: SNG", ((Label)Field(menu, "GT_TournamentType")).Text);
            Assert.Equal(1, Opacity(menu, "RB_SNGGTImage"));
            Do(() => Screen.Tap("MTT"));
            Assert.Equal("Type: MTT", ((Label)Field(menu, "GT_TournamentType")).Text);
            Assert.Equal(0, Opacity(menu, "RB_SNGGTImage"));
            // The loading popup is waited out so it does not leak into the next test's screen.
            Assert.True(StandIns.Eventually(() => !Render().Contains("GamePageLoadingPopup")));
        }

        [Fact]
        public void CareerMenu_AFreshMenuSavesOmaha_TheRingGameHeaderKeepsTheMenu()
        {
            CareerMainMenu menu = OpenMenu(new List<string>());
            int saved = SavedFavourites();
            Do(() => Screen.Tap("Omaha"));
            Assert.True(StandIns.Eventually(() => SavedFavourites() == saved + 1));
            // Omaha shows its marked image and hides its other one.
            Assert.Equal(1, Opacity(menu, "RB_OmahaImageLB"));
            Assert.Equal(0, Opacity(menu, "RB_OmahaImageLB1"));

            // The Ring Game header keeps the variant list, and the SNG option appears only under
            // Tournament.
            Do(() => Screen.Tap("Ring Game"));
            string screen = Render();
            Assert.Contains("\"Texas Holdem\"", screen);
            Assert.DoesNotContain("\"SNG\"", screen);
            Do(() => Screen.Tap("Tournament"));
            Assert.Contains("\"SNG\"", Render());
            Assert.True(StandIns.Eventually(() => !Render().Contains("GamePageLoadingPopup")));
        }

        [Fact]
        public void CareerMenu_UnderTexas_OmahaSubVariantsAreHiddenAndNotSaved()
        {
            CareerMainMenu menu = OpenMenu(new List<string>());
            // The Texas tap below should add exactly one save, so this holds the count it must
            // reach.
            int saved = SavedFavourites() + 1;
            Do(() => Screen.Tap("Texas Holdem"));
            Assert.True(StandIns.Eventually(() => App.Favlist[0].FavName == "TexasX" && SavedFavourites() == saved));

            // PLO5 belongs to Omaha, so under Texas the tap changes nothing and its images stay
            // disabled and hidden.
            Do(() => Screen.Tap("PLO5"));
            Phone.Flush();
            Assert.Equal(saved, SavedFavourites());
            Assert.False(((Image)Field(menu, "RB_O5Card")).IsEnabled);
            Assert.Equal(0, Opacity(menu, "RB_O5Card"));
            Assert.Equal(0, Opacity(menu, "RB_O5Card1"));
            Assert.True(StandIns.Eventually(() => App.Favlist[0].FavName == "TexasX"));
        }

        [Fact]
        public void CareerMenu_ZeroPriceSkipsTheAdminCheck_ElseTheAdminCheckChoosesTheView()
        {
            // Each row holds a price status, an admin status and the single message expected. A
            // price status of 1 sends ShowZeroPrice without asking the admin check; otherwise the
            // admin status picks between the admin and main tournament views.
            foreach (var (price, admin, expected) in new[] { ("1", "0", "ShowZeroPrice"), ("0", "1", "ShowTournamentAdmin"), ("0", "0", "ShowTournamentMain") })
            {
                string data = Directory.CreateTempSubdirectory().FullName;
                // The server answers an API from the JSON file of the same name in its data
                // folder.
                File.WriteAllText(Path.Combine(data, "checkPruductPrice.json"), "{\"status\":" + price + "}");
                File.WriteAllText(Path.Combine(data, "ShowTournamentGlobalADMIN.json"), "{\"status\":" + admin + "}");
                using (var server = new GameServer(data, "") { Quiet = true })
                {
                    server.Start();
                    ModCommon.WebAPi = server.ApiBase;
                    var messages = new List<string>();
                    OpenMenu(messages);
                    // Waits for the first message, then Flush lets any further one arrive, so the
                    // exact single-message check means something.
                    Assert.True(StandIns.Eventually(() => messages.Count == 1), expected);
                    Phone.Flush();
                    Assert.Equal(new[] { expected }, messages);
                    // The admin check must be requested only when the price status is 0.
                    Assert.Equal(price == "1" ? 0 : 1, server.ApiRequests.Count(r => r.StartsWith("ShowTournamentGlobalADMIN ")));
                    Assert.Contains(server.ApiRequests, r => r.StartsWith("checkPruductPrice {\"SkinId\":") && r.Contains("\"ID\":0"));
                    ModCommon.WebAPi = standIns.Server.ApiBase;
                }
            }
        }
    }
}
