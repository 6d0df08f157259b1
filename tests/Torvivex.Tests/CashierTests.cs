using System;
using System.IO;
using System.Linq;
using Plugin.Media;
using Rg.Plugins.Popup.Services;
using torvivex;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.Cashier;
using torvivex.Views.Menu;
using TorvivexPhone;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The cashier, from the lobby menu's CASHIER: the web cashier, the cashier's tabs, the payment
    /// gateway page, the withdraw confirmation and the KYC upload, against the server stand-in.
    /// </summary>
    [Collection("stand-ins")]
    public class CashierTests
    {
        readonly StandIns standIns;

        public CashierTests(StandIns standIns)
        {
            this.standIns = standIns;
            // PopupNavigation.Instance is a static singleton, so a popup that an earlier test left
            // open would still cover the lobby. Clearing it before Start lets the taps on the menu
            // reach the menu.
            Phone.Run(() => PopupNavigation.Instance.PopAllAsync());
            Start(standIns);
            Do(() => Screen.Tap("icon_menu"));
            Do(() => Screen.Tap("CASHIER"));
        }

        /// <summary>
        /// Polls through StandIns.Eventually until the rendered screen contains the text. Callers
        /// wrap it in Assert.True, so text that never shows up fails the test.
        /// </summary>
        static bool Shown(string text) => StandIns.Eventually(() => Render().Contains(text));

        /// <summary>
        /// Takes everything after "?sid=" (5 characters), trims and unescapes it, then decrypts it
        /// with the app's Encryption class. That class is looked up by name in the assembly holding
        /// ModCommon, and dynamic binds Decrypt at run time. The plain text splits on '|' into
        /// user, password, skin ID and the view flag, for example player@test|secret|skin|1.
        /// </summary>
        static string[] Session(string url)
        {
            string sid = Uri.UnescapeDataString(url.Substring(url.IndexOf("?sid=") + 5).Trim());
            dynamic cipher = Activator.CreateInstance(typeof(ModCommon).Assembly.GetType("torvivex.UtilityClasses.Encryption"));
            return ((string)cipher.Decrypt(sid)).Split('|');
        }

        /// <summary>
        /// First throws when no rendered line holds "MyWebView src=", which fails the calling test.
        /// </summary>
        static string WebPageLine() => Render().Split('\n').First(l => l.Contains("MyWebView src="));

        /// <summary>Opens the cashier's tab from the web cashier's bar.</summary>
        static void OpenTab(string tab)
        {
            Do(() => Screen.Tap(tab));
            // The rendered header of a cashier modal names the open tab in quotes, so this checks
            // both that the page is shown and which tab is active.
            Assert.True(Shown("== modal CashierHomePage \"" + tab + "\" =="));
        }

        /// <summary>
        /// Leads to the gateway page with an amount of 500. The payment type picked here at index 1
        /// reaches the server as "PaymentType":1, as the payment test checks.
        /// </summary>
        void StartPayment()
        {
            OpenTab("DEPOSIT");
            Do(() => Screen.Type("txtDepositAmount", "500"));
            Do(() => Screen.Pick("ListItems", 1));
            Do(() => Screen.Tap("Deposit"));
            Assert.True(Shown("== modal PaymentGatewayWebView =="));
        }

        // ---- 1 the web cashier ----

        [Fact]
        public void WebCashier_CarriesTheEncryptedSession_CashierOrMyAccount()
        {
            Assert.True(Shown("== NavigationPage > CashierWebView =="));
            string line = WebPageLine();
            Assert.Contains("src=" + ModCommon.BaseURL + "/setSession2.asp?sid=", line);
            // The last session field is the view flag. "1" means the cashier view, which the page
            // opens with.
            Assert.Equal(new[] { "player@test", "secret", App.objMainUserViewModel.SkinID.ToString(), "1" }, Session(line));

            // For each of the two messages, the flag must switch to "0" and then go back to "1" on
            // SetCahierViewCashierPage. Both directions are therefore checked twice, each time
            // starting from "1".
            foreach (string message in new[] { "LoadValuesAfterLogin", "SetCahierViewProfilePage" })
            {
                Do(() => MessagingCenter.Send((App)Application.Current, message));
                Assert.Equal("0", Session(WebPageLine())[3]);
                Do(() => MessagingCenter.Send((App)Application.Current, "SetCahierViewCashierPage"));
                Assert.Equal("1", Session(WebPageLine())[3]);
            }
        }

        // ---- 2 a payment through the gateway page ----

        [Fact]
        public void Payment_TransIdUpdatesTheTransaction_SuccessSummaryInGreen_CloseReturns()
        {
            StartPayment();
            Assert.Contains("\"PaymentType\":1", LastRequest(standIns, "GetPayGatewayDetails"));
            Assert.Contains("\"Amount\":500", LastRequest(standIns, "GetPayGatewayDetails"));

            // The page's script message TransID|403993715523|ORD1001|9f8e7d must become the
            // UpdateTransaction body {"OrderId":"ORD1001","TxnId":"403993715523","hash":"9f8e7d"}.
            // Order id and transaction id swap places between the message and the body.
            Do(() => Screen.Script("hybridWebView", "TransID|403993715523|ORD1001|9f8e7d"));
            // Polled, because the request reaches the server's log only some time after the script
            // message.
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "UpdateTransaction") != null));
            Assert.Contains("{\"OrderId\":\"ORD1001\",\"TxnId\":\"403993715523\",\"hash\":\"9f8e7d\"}", LastRequest(standIns, "UpdateTransaction"));

            // The fields are status, order id, payment id and amount, then an unused field and the
            // message. The summary must show each of the first four as ": value", and today's date
            // in dd/MM/yyyy.
            Do(() => Screen.Script("hybridWebView", "success|ORD1001|403993715523|500|x|Transaction Successful"));
            string screen = Render();
            Assert.DoesNotContain("hybridWebView", screen);
            Assert.Contains("lblTransMsg \"Transaction Successful\"", screen);
            Assert.Contains("\"Transaction Summary\"", screen);
            foreach (string head in new[] { "Order Id", "Payment Id", "Amount", "Date And Time", "Status" })
                Assert.Contains("\"" + head + "\"", screen);
            foreach (string value in new[] { "ORD1001", "403993715523", "500", "success" })
                Assert.Contains("\": " + value + "\"", screen);
            Assert.Contains("\": " + DateTime.Now.ToString("dd/MM/yyyy"), screen);
            // BoxTransMsg is a private field, read through Field on the topmost modal. Success
            // must colour it #95B75D; the failure test expects #b64645.
            Phone.Run(() => Assert.Equal(Color.FromHex("#95B75D"), ((BoxView)Field(Top(), "BoxTransMsg")).BackgroundColor));

            // The count of GetTransactionHistory requests is taken before Close, so a growing
            // count after it shows that closing the summary reloads the history.
            int history = standIns.Server.ApiRequests.Count(r => r.StartsWith("GetTransactionHistory "));
            Do(() => Screen.Tap("Close"));
            Assert.True(Shown("== modal CashierHomePage \"DEPOSIT\" =="));
            Assert.True(StandIns.Eventually(() => standIns.Server.ApiRequests.Count(r => r.StartsWith("GetTransactionHistory ")) > history));
        }

        [Fact]
        public void Payment_Failure_SummaryInRed()
        {
            StartPayment();
            Do(() => Screen.Script("hybridWebView", "failure|ORD1002|403993715599|500|x|Transaction Failed"));
            string screen = Render();
            Assert.Contains("lblTransMsg \"Transaction Failed\"", screen);
            Assert.Contains("\": failure\"", screen);
            Phone.Run(() => Assert.Equal(Color.FromHex("#b64645"), ((BoxView)Field(Top(), "BoxTransMsg")).BackgroundColor));
            Do(() => Screen.Tap("Close"));
            Assert.True(Shown("== modal CashierHomePage \"DEPOSIT\" =="));
        }

        /// <summary>
        /// The last page of the modal stack is the one on top. Last throws when no modal is open.
        /// </summary>
        static Page Top() => Application.Current.MainPage.Navigation.ModalStack.Last();

        /// <summary>
        /// Reads a non-public instance field by reflection. When no field has that name, GetField
        /// gives null and GetValue then throws NullReferenceException, failing the test.
        /// </summary>
        static object Field(object holder, string name) =>
            holder.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(holder);

        // ---- 3 back during a payment ----

        [Fact]
        public void BackDuringPayment_AsksFirst_NoStays_YesClosesTheGatewayPage()
        {
            StartPayment();
            // The hardware back button and the page's own LblBack must both open the same
            // ClosePaymentGatewayPopup. No keeps the gateway page open, while Yes returns to the
            // DEPOSIT tab with the popup gone.
            Do(() => Screen.Back());
            Assert.Contains("lblBodyMsg \"Do you want to cancel this payment?\"", Render());
            Do(() => Screen.Tap("No"));
            Assert.DoesNotContain("ClosePaymentGatewayPopup", Render());
            Assert.Contains("== modal PaymentGatewayWebView ==", Render());

            Do(() => Screen.Tap("LblBack"));
            Assert.Contains("== popup ClosePaymentGatewayPopup ==", Render());
            Do(() => Screen.Tap("Yes"));
            Assert.True(Shown("== modal CashierHomePage \"DEPOSIT\" =="));
            Assert.DoesNotContain("ClosePaymentGatewayPopup", Render());
        }

        // ---- 4 withdraw confirmation ----

        void AskWithdraw(string amount)
        {
            // Waits for the bank list that the server sends, picks the row at index 1 (sent as
            // BankID "11"), switches to the WITHDRAW tab and asks to withdraw the given amount.
            OpenTab("BANK");
            Assert.True(Shown("\"State Bank of India - XXXXXX4521\""));
            Do(() => Screen.Pick("ListItems", 1));
            Do(() => Screen.Tap("WITHDRAW"));
            Do(() => Screen.Type("txtWithdrawAmount", amount));
            Do(() => Screen.Tap("Withdraw"));
        }

        [Fact]
        public void Withdraw_ShowsTheBreakdown_ConfirmSendsTheRequest()
        {
            AskWithdraw("2000");
            Assert.True(Shown("== popup WithdrawConfirmPopup =="));
            Assert.Contains("\"BankID\":\"11\"", LastRequest(standIns, "GetWithdrawConditions"));
            string screen = Render();
            // Every figure comes from the server's withdraw conditions. The winnings line is total
            // withdraw minus total deposit, 6500 - 5000 = 1500, and its trailing space is part of
            // the rendered text.
            foreach (string text in new[] { "\"Withdraw Amount : 2000\"", "\"Eligible Withdraw Amount: 1850\"", "\"Wager Charge : 50\"", "\"Accumulated Wager : 12000\"",
                "\"Expected VIP Point : 500\"", "\"Accumulated VIP : 320\"", "\"( Winnings = Total Withdraw - Total Deposit )\"", "\"1500 = 6500 - 5000 \"", "\"TDS Amount : 100\"" })
                Assert.Contains(text, screen);

            Do(() => Screen.Tap("Confirm"));
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "WithdrawRequest") != null));
            Assert.Contains("\"Amount\":2000", LastRequest(standIns, "WithdrawRequest"));
            Assert.True(Shown("\"Your withdraw request has been sent.\""));
            Assert.DoesNotContain("WithdrawConfirmPopup", Render());
        }

        [Fact]
        public void WithdrawRules_ZeroEligibleRefused_WinningsMayBeNegative_CancelCloses()
        {
            // closed and confirmed count how many times the popup raised PopupClose and
            // PopupConfirm. Ask builds the popup directly, so the screens that normally lead to it
            // play no part.
            int closed = 0, confirmed = 0;
            WithdrawConfirmPopup Ask(string eligible, string withdrawn, string deposited)
            {
                WithdrawConfirmPopup page = null;
                Phone.Run(() =>
                {
                    page = new WithdrawConfirmPopup(new WithdrawConditionsData { WithdrawAmount = "100", ActualWithdraw = eligible, TotalWithdrawal = withdrawn, TotalDeposit = deposited });
                    page.PopupClose += () => { closed++; return System.Threading.Tasks.Task.CompletedTask; };
                    page.PopupConfirm += () => { confirmed++; return System.Threading.Tasks.Task.CompletedTask; };
                    PopupNavigation.Instance.PushAsync(page);
                });
                return page;
            }

            // Withdrawn 1000 and deposited 2500 give winnings of 1000 - 2500 = -1500, shown with
            // the sign. An eligible amount of "0" makes Confirm show a refusal and keep the popup
            // open without raising PopupConfirm; Cancel then raises PopupClose once.
            Ask("0", "1000", "2500");
            Assert.Contains("\"-1500 = 1000 - 2500 \"", Render());
            Do(() => Screen.Tap("Confirm"));
            Assert.True(Shown("\"Eligible withdraw amount must be greater than zero!!\""));
            Assert.Contains("== popup WithdrawConfirmPopup ==", Render());
            Assert.Equal(0, confirmed);
            Do(() => Screen.Tap("Cancel"));
            Assert.Equal(1, closed);

            // An eligible amount of 0.5 is above zero, so Confirm raises PopupConfirm and closes
            // the popup, even with zero withdrawn and deposited.
            Ask("0.5", "0", "0");
            Do(() => Screen.Tap("Confirm"));
            Assert.Equal(1, confirmed);
            Assert.DoesNotContain("WithdrawConfirmPopup", Render());
        }

        // ---- 5 KYC upload ----

        static string Photo(string name)
        {
            // Writes five bytes, the last of which is the name's length (7 for pan.jpg, 15 for
            // aadhar-card.jpg), so the two files differ and the upload check can tell which image
            // went into which field. Calling it again rewrites the same bytes, which lets the test
            // build the expected base64 from a second call.
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, (byte)name.Length });
            return path;
        }

        [Fact]
        public void Kyc_TwoImagesAndTheFields_SubmitSendsThem_AMissingOneRefused()
        {
            OpenTab("WITHDRAW");
            Do(() => Screen.Tap("Upload KYC"));
            Assert.True(Shown("lblKycPopup \"Upload KYC Documents\""));

            Do(() => Screen.Tap("KYCDocument1"));
            Assert.True(CrossMedia.IsGalleryOpen);
            Do(() => CrossMedia.Answer(Photo("pan.jpg")));
            Do(() => Screen.Tap("KYCDocument2"));
            Do(() => CrossMedia.Answer(Photo("aadhar-card.jpg")));
            Do(() => Screen.Type("lblPanNo", "ABCDE1234F"));
            Do(() => Screen.Type("lblAdharNo", "123412341234"));
            Do(() => Screen.Type("txt_FirstName", "Ravi"));

            Do(() => Screen.Tap("Submit"));
            // Submitting without a last name is refused with a message popup. The next line adds
            // the last name, and the popup after it takes the message off the top of the popup
            // stack so the KYC popup can be tapped again.
            Assert.True(Shown("\"Please enter your last name.\""));
            Do(() => Screen.Type("txt_LastName", "Kumar"));
            Phone.Run(() => PopupNavigation.Instance.RemovePageAsync(PopupNavigation.Instance.PopupStack.Last()));
            // The Aadhaar image deleted (its delete icon is the later of the two) is asked for again.
            Do(() => Screen.Tap("delete"));
            Do(() => Screen.Tap("Submit"));
            Assert.True(Shown("\"Please upload your Aadhar Card image.\""));
            // The refusal for the missing image must come before any upload request is sent.
            Assert.Null(LastRequest(standIns, "UploadKYCDocument"));
            Phone.Run(() => PopupNavigation.Instance.RemovePageAsync(PopupNavigation.Instance.PopupStack.Last()));
            Do(() => Screen.Tap("KYCDocument2"));
            Do(() => CrossMedia.Answer(Photo("aadhar-card.jpg")));

            Do(() => Screen.Tap("Submit"));
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "UploadKYCDocument") != null));
            string request = LastRequest(standIns, "UploadKYCDocument");
            foreach (string part in new[] { "\"PANCardNumber\":\"ABCDE1234F\"", "\"AdharCardNumber\":\"123412341234\"", "\"FirstName\":\"Ravi\"", "\"LastName\":\"Kumar\"",
                "\"PanCardImage\":\"" + Convert.ToBase64String(File.ReadAllBytes(Photo("pan.jpg"))) + "\"", "\"AdharCardImage\":\"" + Convert.ToBase64String(File.ReadAllBytes(Photo("aadhar-card.jpg"))) + "\"" })
                Assert.Contains(part, request);
            Assert.True(Shown("\"Your KYC documents have been uploaded for verification.\""));
            // After a successful upload the KYC popup must be gone from the screen, and
            // App.Instance must no longer hold it.
            Assert.DoesNotContain("UploadKYCDocument", Render());
            Assert.Null(App.Instance.UploadKYCPopup);
        }

        // ---- 6 transaction history ----

        [Fact]
        public void History_ListsTheServersTransactions()
        {
            OpenTab("HISTORY");
            // Waits for a reference from the server's history data. The rows then show amounts
            // with a ₹ prefix, and references or bank details as single strings.
            Assert.True(Shown("\"PAYU-403993715523\""));
            string screen = Render();
            foreach (string text in new[] { "\"DATE\"", "\"Amount\"", "\"TYPE\"", "\"REFERENCE\"", "\"05 Mar 2021 09:15 PM\"", "\"₹500\"", "\"Deposit\"",
                "\"Withdraw\"", "\"₹1850\"", "\"State Bank of India XXXXXX4521\"", "\"PAYTM-88120094\"" })
                Assert.Contains(text, screen);
            // The history request must carry the logged-in user's name.
            Assert.Contains("\"player@test\"", LastRequest(standIns, "GetTransactionHistory"));
        }

        // ---- 7 the bank drop-down ----

        [Fact]
        public void BankDropDown_TicksOneRow_AndRaisesListItemClicked()
        {
            OpenTab("BANK");
            Assert.True(Shown("\"State Bank of India - XXXXXX4521\""));
            Assert.Contains("\"HDFC Bank - XXXXXX7730\"", Render());
            // Picking 2, then 1, then 2 again checks that the tick moves with each pick: only one
            // line may render IconTick2.png. The details shown, and the "To:" line of the WITHDRAW
            // tab, must follow the last pick.
            Do(() => Screen.Pick("ListItems", 2));
            Do(() => Screen.Pick("ListItems", 1));
            Do(() => Screen.Pick("ListItems", 2));
            string screen = Render();
            Assert.Single(screen.Split('\n'), l => l.Contains("src=IconTick2.png"));
            Assert.Contains("\": HDFC Bank\"", screen);
            Assert.Contains("\": XXXXXX7730\"", screen);
            Assert.Contains("\": Ravi Kumar\"", screen);
            Do(() => Screen.Tap("WITHDRAW"));
            Assert.Contains("\"To: HDFC Bank XXXXXX7730\"", Render());
        }
    }
}
