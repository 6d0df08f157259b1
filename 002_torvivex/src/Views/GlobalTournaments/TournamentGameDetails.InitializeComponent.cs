using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using torvivex.UtilityClasses;

namespace torvivex.Views.GlobalTournaments
{
    public partial class TournamentGameDetails : ContentPage, IDisposable
    {
        /// <summary>
        /// The sound the back key plays.
        /// </summary>
        readonly string ButtonClick = "ButtonClick";
        /// <summary>
        /// Set while a table row's tap is handled; OpenGameTable clears it.
        /// </summary>
        bool IsTapped;
        ActivityIndicator ProcessingRequests;
        Button BtnPayouts, BtnPlayers, BtnTables;
        ListView PayoutList, PlayersList, TablesList;

        /// <summary>
        /// The header with its back image, the spinner, the PAYOUTS / PLAYERS / TABLES tabs and
        /// their lists, bound to the table details loaded (PayoutDetails, PlayerDetails,
        /// TableDetails); a table row tapped opens the game table.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "SetProfileImage", new ProfileImageFromURL() }
            };
            BackgroundColor = Color.Black;
            Title = "Tournament Details";
            ProcessingRequests = new ActivityIndicator { IsRunning = true, Color = Color.White };
            PayoutList = NewTabList(CreatePayoutRowCell, "PayoutDetails");
            PlayersList = NewTabList(CreatePlayerResultCell, "PlayerDetails");
            TablesList = NewTabList(new TableCellTemplate().LoadDataTemplate, "TableDetails");
            TablesList.ItemTapped += OnTableTapped;
            BtnPayouts = NewTabButton("PAYOUTS", PayoutList);
            BtnPlayers = NewTabButton("PLAYERS", PlayersList);
            BtnTables = NewTabButton("TABLES", TablesList);
            var TabBar = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0, Children = { BtnPayouts, BtnPlayers, BtnTables } };
            // The back image leaves for the tournament lobby; the back key stays consumed.
            var Header = Cashier.CashierNavigationBars.CreateBar(Title, s => { CloseCallrequested = true; Navigation.PopAsync(); });
            Content = new StackLayout { Spacing = 0, Children = { Header, TabBar, ProcessingRequests, PayoutList, PlayersList, TablesList } };
            ShowTab(PayoutList);
        }

        ListView NewTabList(Func<object> RowTemplate, string ItemsPath)
        {
            var List = new ListView { HasUnevenRows = true, BackgroundColor = Color.Black, SeparatorVisibility = SeparatorVisibility.None, ItemTemplate = new DataTemplate(RowTemplate) };
            List.SetBinding(ListView.ItemsSourceProperty, ItemsPath);
            return List;
        }

        Button NewTabButton(string Text, ListView List)
        {
            var Btn = new Button { Text = Text, TextColor = Color.White, HorizontalOptions = LayoutOptions.FillAndExpand };
            Btn.Clicked += (s, e) => ShowTab(List);
            return Btn;
        }

        /// <summary>
        /// Shows one tab's list; its button is highlighted.
        /// </summary>
        void ShowTab(ListView List)
        {
            PayoutList.IsVisible = List == PayoutList;
            PlayersList.IsVisible = List == PlayersList;
            TablesList.IsVisible = List == TablesList;
            BtnPayouts.BackgroundColor = PayoutList.IsVisible ? Color.FromHex("#C8A13A") : Color.FromHex("#212121");
            BtnPlayers.BackgroundColor = PlayersList.IsVisible ? Color.FromHex("#C8A13A") : Color.FromHex("#212121");
            BtnTables.BackgroundColor = TablesList.IsVisible ? Color.FromHex("#C8A13A") : Color.FromHex("#212121");
        }

        void OnTableTapped(object sender, ItemTappedEventArgs e)
        {
            if (IsTapped)
                return;
            IsTapped = true;
            OpenGameTable();
        }

        public void Dispose()
        {
            TablesList.ItemTapped -= OnTableTapped;
        }
    }
}
