/*
 * Builds the cashier's four tabs in code, stacks their views in one grid and shows one at a time
 * through ShowTab, which also highlights the matching tab button. The tabs share the selections
 * SelectedGateway and SelectedBank: the drop-down menus set them, Filter puts them into every
 * server request, and the deposit and withdraw handlers call the server only once the needed one
 * is set and the amount is above zero. Server replies are JSON read with Json.NET; the bank list
 * loads once after construction, the history on each appearance and after a deposit page closes or
 * a withdrawal succeeds. The On...Click handlers and both loaders catch their exceptions and only
 * log them through ModCommon.TraceLog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.Menu;
using torvivex.WebCall;
using Xamarin.Forms;

namespace torvivex.Views.Cashier
{
    /// <summary>
    /// The cashier, opened on one of its tabs (e.g. "DEPOSIT" from the tournament registration):
    /// DEPOSIT pays through a gateway's page, WITHDRAW confirms a withdrawal to the bank account
    /// ticked in BANK and opens the KYC upload, BANK lists the player's accounts, HISTORY the
    /// player's transactions.
    /// </summary>
    public partial class CashierHomePage : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// The order here is the order of the tab buttons; it is public so CashierNavigationBars
        /// builds its own buttons from it, and ShowTab walks it expecting each name to have an
        /// entry in TabViews and TabButtons.
        /// </summary>
        public static readonly string[] TabNames = { "DEPOSIT", "WITHDRAW", "BANK", "HISTORY" };

        /// <summary>
        /// Set only by ShowTab, to the name of the tab on show.
        /// </summary>
        public string SelectedTab;
        readonly Dictionary<string, View> TabViews = new Dictionary<string, View>();
        readonly Dictionary<string, Button> TabButtons = new Dictionary<string, Button>();
        /// <summary>
        /// Bound as the ItemsSource of the history and bank-details lists, so clearing and adding
        /// here updates those lists without rebinding.
        /// </summary>
        readonly ObservableCollection<TransactionHistory> ObjHistory = new ObservableCollection<TransactionHistory>();
        readonly ObservableCollection<WithdrawData> ObjBankDetails = new ObservableCollection<WithdrawData>();
        private Entry txtDepositAmount;
        private Entry txtWithdrawAmount;
        private DropDownMenu DepositGatewayMenu;
        private DropDownMenu BankMenu;
        private Label lblWithdrawBank;
        private ListView HistoryList;
        /// <summary>
        /// Null until the player taps a gateway or an account; Filter then sends 0 and null for
        /// them.
        /// </summary>
        private ItemDataSource SelectedGateway;
        private ItemDataSource SelectedBank;

        public CashierHomePage(string TabName)
        {
            BackgroundColor = Color.FromHex("#1D1D1D");
            Resources = new ResourceDictionary
            {
                { "CurrencyConverter", new CurrencyConverter() },
                { "dateTimeToDateConverter", new ReportDateAndTime() }
            };
            var ObjTabBar = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 2 };
            var imgBack = new Image { Source = "LblBack", WidthRequest = 40, HeightRequest = 40 };
            var ObjBackTap = new TapGestureRecognizer();
            ObjBackTap.Tapped += OnBackClick;
            imgBack.GestureRecognizers.Add(ObjBackTap);
            ObjTabBar.Children.Add(imgBack);
            foreach (string Name in TabNames)
            {
                var BtnTab = new Button { Text = Name, TextColor = Color.White, FontSize = App.DefaultFontSize12 };
                // Name is the foreach variable, a fresh one per iteration in C# 5 and later, so
                // each button's lambda opens its own tab.
                BtnTab.Clicked += (s, e) => ShowTab(Name);
                TabButtons[Name] = BtnTab;
                ObjTabBar.Children.Add(BtnTab);
            }
            TabViews["DEPOSIT"] = CreateDepositTab();
            TabViews["WITHDRAW"] = CreateWithdrawTab();
            TabViews["BANK"] = CreateBankTab();
            TabViews["HISTORY"] = CreateHistoryTab();
            // All four tab views share the single cell of this Grid and overlap; only the
            // visibility that ShowTab sets decides which is seen.
            var ObjTabs = new Grid();
            foreach (View ObjTab in TabViews.Values)
                ObjTabs.Children.Add(ObjTab);
            Content = new StackLayout { Children = { ObjTabBar, ObjTabs } };
            // A null or unknown name opens DEPOSIT; the ?? "" is needed because
            // Dictionary.ContainsKey throws on a null key.
            ShowTab(TabViews.ContainsKey(TabName ?? "") ? TabName : "DEPOSIT");
            // Queued on the main thread and not awaited, so the constructor returns at once and
            // the bank menu stays empty until the reply arrives.
            Device.BeginInvokeOnMainThread(async () => await LoadBankList());
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The history reloads every time the page appears; OnAppearing is async void, so the
            // page shows before the rows arrive.
            await LoadHistory();
        }

        void ShowTab(string TabName)
        {
            SelectedTab = TabName;
            Title = TabName;
            foreach (string Name in TabNames)
            {
                // Exactly one tab ends visible and green when TabName is in TabNames; any other
                // name leaves every tab hidden.
                TabViews[Name].IsVisible = Name == TabName;
                TabButtons[Name].BackgroundColor = Color.FromHex(Name == TabName ? "#95B75D" : "#2D2D2D");
            }
        }

        static Label Caption(string Text) => new Label { Text = Text, TextColor = Color.White, FontSize = App.DefaultFontSize14 };

        static Button ActionButton(string Text, EventHandler OnClick)
        {
            var ObjButton = new Button { Text = Text, TextColor = Color.Black, BackgroundColor = Color.FromHex("#F1F5F9"), HorizontalOptions = LayoutOptions.Center };
            ObjButton.Clicked += OnClick;
            return ObjButton;
        }

        View CreateDepositTab()
        {
            txtDepositAmount = new Entry { Placeholder = "Amount", Keyboard = Keyboard.Numeric };
            DepositGatewayMenu = new DropDownMenu();
            // The gateway choices are the members of the PaymentType enum, each carrying its
            // numeric value as a string that Filter turns back into an int, e.g. a member with
            // value 2 is listed by its name with Value "2".
            DepositGatewayMenu.ItemDataSource = Enum.GetValues(typeof(PaymentType)).Cast<PaymentType>()
                .Select(t => new ItemDataSource { DisplayString = t.ToString(), Value = ((int)t).ToString() }).ToList();
            DepositGatewayMenu.BindingContext = DepositGatewayMenu.ItemDataSource;
            // The event args are cast to ItemTappedEventArgs, and the tapped item is cast to
            // ItemDataSource in SelectDepositGateway.
            DepositGatewayMenu.ListItemClicked += (s, e) => SelectDepositGateway(((ItemTappedEventArgs)e).Item);
            return new StackLayout { Padding = 10, Children = { Caption("Deposit Amount"), txtDepositAmount, Caption("Payment Gateway"), DepositGatewayMenu, ActionButton("Deposit", OnDepositClick) } };
        }

        View CreateWithdrawTab()
        {
            txtWithdrawAmount = new Entry { Placeholder = "Amount", Keyboard = Keyboard.Numeric };
            lblWithdrawBank = Caption("Tick your bank account in BANK.");
            return new StackLayout { Padding = 10, Children = { Caption("Withdraw Amount"), txtWithdrawAmount, lblWithdrawBank, ActionButton("Withdraw", OnWithdrawClick), ActionButton("Upload KYC", OnUploadKYCClick) } };
        }

        View CreateBankTab()
        {
            BankMenu = new DropDownMenu();
            BankMenu.ListItemClicked += (s, e) =>
            {
                // Bank menu items come from LoadBankList, so their Value holds the BankID.
                var ObjBank = (ItemDataSource)((ItemTappedEventArgs)e).Item;
                SelectedBank = ObjBank;
                // The three strings go in the order ShowWithdrawBank reads them by index: bank
                // name, account number, holder's full name.
                ShowWithdrawBank(new List<string> { ObjBank.BankName, ObjBank.AccountNumber, ObjBank.FirstName + " " + ObjBank.LastName });
            };
            var BankDetailsList = new ListView
            {
                ItemsSource = ObjBankDetails,
                BackgroundColor = Color.Transparent,
                ItemTemplate = new DataTemplate(() =>
                {
                    var lblKey = new Label { TextColor = Color.White };
                    lblKey.SetBinding(Label.TextProperty, "DisplayKey");
                    var lblValue = new Label { TextColor = Color.White };
                    // The value follows the key after a colon, e.g. "Account Number" then ":
                    // 12345678".
                    lblValue.SetBinding(Label.TextProperty, "DisplayValue", stringFormat: ": {0}");
                    return new ViewCell { View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { lblKey, lblValue } } };
                })
            };
            return new StackLayout { Padding = 10, Children = { Caption("Bank Accounts"), BankMenu, BankDetailsList } };
        }

        View CreateHistoryTab()
        {
            HistoryList = new ListView
            {
                ItemsSource = ObjHistory,
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(CreateHistoryItemCell)
            };
            var ObjHeader = new Grid { ColumnSpacing = 0 };
            // The star widths total 100 (1+20+32+15+31+1), so each is a percentage of the width;
            // the blank 1-star edge columns get no label, and each label goes into the column just
            // added, at index Count - 1.
            foreach (var (Text, Width) in new[] { ("", 1), ("DATE", 20), ("Amount", 32), ("TYPE", 15), ("REFERENCE", 31), ("", 1) })
            {
                ObjHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Width, GridUnitType.Star) });
                if (Text != "")
                    ObjHeader.Children.Add(new Label { Text = Text, TextColor = Color.FromHex("#B9B9B9"), FontSize = App.DefaultFontSize12, HorizontalOptions = LayoutOptions.Center }, ObjHeader.ColumnDefinitions.Count - 1, 0);
            }
            return new StackLayout { Children = { ObjHeader, HistoryList } };
        }

        /// <summary>
        /// The gateway ticked for the deposit.
        /// </summary>
        void SelectDepositGateway(object objGateway)
        {
            SelectedGateway = (ItemDataSource)objGateway;
        }

        /// <summary>
        /// Shows the ticked account's bank, number and holder, and takes it for withdrawals.
        /// </summary>
        void ShowWithdrawBank(List<string> BankDetails)
        {
            // Cleared first so the list shows only the account just ticked; BankDetails is read at
            // indexes 0 to 2, so it needs at least three entries.
            this.ObjBankDetails.Clear();
            this.ObjBankDetails.Add(new WithdrawData { DisplayKey = "Bank Name", DisplayValue = BankDetails[0] });
            this.ObjBankDetails.Add(new WithdrawData { DisplayKey = "Account Number", DisplayValue = BankDetails[1] });
            this.ObjBankDetails.Add(new WithdrawData { DisplayKey = "Account Holder", DisplayValue = BankDetails[2] });
            // The withdraw tab's caption now names the target, e.g. "To: " followed by the bank
            // name and account number.
            lblWithdrawBank.Text = "To: " + BankDetails[0] + " " + BankDetails[1];
        }

        /// <summary>
        /// After a withdrawal: the amount is cleared and the history and balances are asked anew.
        /// </summary>
        async Task RefreshWithdrawTab()
        {
            // With the amount cleared, a second tap on Withdraw reads 0 and is stopped by the
            // amount check until a new amount is typed.
            txtWithdrawAmount.Text = "";
            App.OnWoozerTicketHOD(false);
            await LoadHistory();
        }

        /// <summary>
        /// One request body serves every call: the bank-list and history queries pass Amount 0,
        /// deposit and withdrawal the typed amount; gateway and bank are read when Filter runs, not
        /// when the amount was typed.
        /// </summary>
        CashierFilter Filter(double Amount = 0) => new CashierFilter
        {
            SkinId = App.objMainUserViewModel.SkinID,
            PlayerName = App.objMainUserViewModel.UserEmail,
            Amount = Amount,
            PaymentType = SelectedGateway == null ? 0 : Convert.ToInt32(SelectedGateway.Value),
            BankID = SelectedBank?.BankID
        };

        /// <summary>
        /// The amount typed, or 0 when it is not a number.
        /// </summary>
        static double AmountOf(Entry ObjEntry) =>
            double.TryParse(ObjEntry.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out double Amount) ? Amount : 0;

        async Task LoadBankList()
        {
            try
            {
                // The reply is expected to be a JSON list of the player's accounts.
                string res = await WebServiceCall.GetDataFromAPI("GetPlayerBankList", Filter());
                List<ItemDataSource> ObjBanks = JsonConvert.DeserializeObject<List<ItemDataSource>>(res);
                foreach (ItemDataSource ObjBank in ObjBanks)
                {
                    // Each account gets the menu label "bank name - account number" and its BankID
                    // as Value before the list replaces the menu's items.
                    ObjBank.DisplayString = ObjBank.BankName + " - " + ObjBank.AccountNumber;
                    ObjBank.Value = ObjBank.BankID;
                }
                BankMenu.ItemDataSource = ObjBanks;
                BankMenu.BindingContext = ObjBanks;
            }
            catch (Exception ex)
            {
                // On any failure the menu keeps the items it had.
                ModCommon.TraceLog("Error CashierHomePage-LoadBankList " + ex.Message);
            }
        }

        async Task LoadHistory()
        {
            try
            {
                string res = await WebServiceCall.GetDataFromAPI("GetTransactionHistory", Filter());
                List<TransactionHistory> ObjRows = JsonConvert.DeserializeObject<List<TransactionHistory>>(res);
                // Rows are replaced only after the reply has been parsed, so a failed call leaves
                // the previous history on screen.
                ObjHistory.Clear();
                foreach (TransactionHistory ObjRow in ObjRows)
                    ObjHistory.Add(ObjRow);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CashierHomePage-LoadHistory " + ex.Message);
            }
        }

        /// <summary>
        /// Asks the server for the payment of the amount through the ticked gateway and opens the
        /// gateway's page with it; a paid deposit refreshes the history and balances.
        /// </summary>
        async void OnDepositClick(object sender, EventArgs e)
        {
            try
            {
                // AmountOf parses with the invariant culture, so "1,234.5" reads as 1234.5; text
                // that is not a number gives 0, and a negative amount such as "-5" parses but
                // fails the check below.
                double Amount = AmountOf(txtDepositAmount);
                if (Amount <= 0)
                {
                    CustomToast.ShortMessage("Please enter an amount.");
                    return;
                }
                if (SelectedGateway == null)
                {
                    CustomToast.ShortMessage("Please select a payment gateway.");
                    return;
                }
                // The reply is parsed into PayGatewayDetails and handed to the gateway page.
                string res = await WebServiceCall.GetDataFromAPI("GetPayGatewayDetails", Filter(Amount));
                var ObjGatewayPage = new PaymentGatewayWebView(JsonConvert.DeserializeObject<PayGatewayDetails>(res));
                // Subscribed before the push; the handler clears the amount and reloads the
                // history whenever PopupClose is raised, without looking at the payment's outcome.
                ObjGatewayPage.PopupClose += async () =>
                {
                    txtDepositAmount.Text = "";
                    App.OnWoozerTicketHOD(false);
                    await LoadHistory();
                };
                await Navigation.PushModalAsync(ObjGatewayPage);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CashierHomePage-OnDepositClick " + ex.Message);
            }
        }

        /// <summary>
        /// Asks the server for the withdrawal's breakdown and shows it to confirm; a confirmed one
        /// is requested and the server's answer shown.
        /// </summary>
        async void OnWithdrawClick(object sender, EventArgs e)
        {
            try
            {
                double Amount = AmountOf(txtWithdrawAmount);
                if (Amount <= 0)
                {
                    CustomToast.ShortMessage("Please enter an amount.");
                    return;
                }
                if (SelectedBank == null)
                {
                    CustomToast.ShortMessage("Please select a bank account.");
                    return;
                }
                // This call only fetches the breakdown for WithdrawConfirmPopup; no withdrawal is
                // requested until the popup raises PopupConfirm.
                string res = await WebServiceCall.GetDataFromAPI("GetWithdrawConditions", Filter(Amount));
                var ObjConfirm = new WithdrawConfirmPopup(JsonConvert.DeserializeObject<WithdrawConditionsData>(res));
                // The confirm handler sends the Amount captured at click time, while Filter reads
                // SelectedGateway and SelectedBank again at the moment of confirming.
                ObjConfirm.PopupConfirm += async () =>
                {
                    try
                    {
                        string Answer = await WebServiceCall.GetDataFromAPI("WithdrawRequest", Filter(Amount));
                        WebApiResult ObjResult = JsonConvert.DeserializeObject<WebApiResult>(Answer);
                        // The server's message is shown in every case; only Status 1 clears the
                        // amount and reloads the history.
                        CustomToast.ShortMessage(ObjResult.Message);
                        if (ObjResult.Status == 1)
                            await RefreshWithdrawTab();
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error CashierHomePage-WithdrawRequest " + ex.Message);
                    }
                };
                ObjConfirm.IsPageOpen = true;
                await PopupNavigation.Instance.PushAsync(ObjConfirm);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CashierHomePage-OnWithdrawClick " + ex.Message);
            }
        }

        async void OnUploadKYCClick(object sender, EventArgs e)
        {
            try
            {
                // A new UploadKYCDocument replaces any earlier one in App.Instance.UploadKYCPopup
                // and is then pushed as a popup.
                App.Instance.UploadKYCPopup = new UploadKYCDocument();
                await PopupNavigation.Instance.PushAsync(App.Instance.UploadKYCPopup);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CashierHomePage-OnUploadKYCClick " + ex.Message);
            }
        }

        async void OnBackClick(object sender, EventArgs e)
        {
            try
            {
                // CashierNavigationBars opens this page with PushModalAsync, so Back pops the
                // modal stack.
                await Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CashierHomePage-OnBackClick " + ex.Message);
            }
        }
    }
}
