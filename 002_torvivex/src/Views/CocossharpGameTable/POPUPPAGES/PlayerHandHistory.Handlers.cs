using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.GameTables;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : Rg.Plugins.Popup.Pages.PopupPage, IDisposable
    {
        private SubmitImage OnClickHandHistoryImage;
        private SubmitImage OnClickReturnImage;
        private Grid LastHandDetails;
        private Label lblHandStartTime;
        private Label lblHandNumber;
        private Label lblHandBlinds;
        private Label lblTourId;
        private ListView LastHandDetailsListView;
        private Grid HandHistoryListGrid;
        private ListView HandHistoryListview;
        private Label lblNoHandsPlayed;
        private LoadingPage PageLoader;

        public event PopupCommandDelegate PopupCommand;

        /// <summary>
        /// True from the table's tap until the popup is closed, so repeated taps do not open it
        /// twice.
        /// </summary>
        public bool IsPageOpen { get; set; }
        public bool IsTourney { get; set; }
        public string HandGameId { get; set; }
        public int TableID { get; set; }
        public string TourneyId { get; set; }
        /// <summary>
        /// The table's hands (LastHandDetailsList), newest first; set before the popup is pushed.
        /// </summary>
        public ObservableCollection<object> objHandHistoryList { get; set; }
        public string Blinds { get; set; }

        long hHCurentHandNo;
        string hHCurentHandBlinds;
        string hHTourId;

        /// <summary>
        /// Header of the hand shown in the details view, bound by lblHandNumber, lblHandBlinds
        /// and lblTourId (the page is its own binding context).
        /// </summary>
        public long HHCurentHandNo { get => hHCurentHandNo; set { hHCurentHandNo = value; OnPropertyChanged(); } }
        public string HHCurentHandBlinds { get => hHCurentHandBlinds; set { hHCurentHandBlinds = value; OnPropertyChanged(); } }
        public string HHTourId { get => hHTourId; set { hHTourId = value; OnPropertyChanged(); } }

        /// <summary>
        /// The row binds to PlayerPosition, Nickname, ActionType, ActionAmount and
        /// PlayerCurrentCredit, so its binding context must expose these.
        /// </summary>
        public PlayerHandHistory()
        {
            InitializeComponent();
            // Both lists show hand rows (hand cards, open cards, hand id, player): all the table's
            // hands in the history list, the chosen hand in the details list.
            HandHistoryListview.ItemTemplate = new DataTemplate(LoadHandTemplate);
            LastHandDetailsListView.ItemTemplate = new DataTemplate(LoadHandTemplate);
            BindingContext = this;
        }

        /// <summary>
        /// Fills the page from what the table set before pushing it: the history list, and the
        /// newest hand in the details view.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                HandHistoryListview.ItemsSource = objHandHistoryList;
                lblNoHandsPlayed.IsVisible = objHandHistoryList == null || objHandHistoryList.Count == 0;
                lblTourId.IsVisible = IsTourney;
                ShowHandDetails(objHandHistoryList?.FirstOrDefault());
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerHandHistory OnAppearing " + ex.Message);
            }
        }

        /// <summary>
        /// Shows one hand in the details view (header and hand row) and the "Hand History"
        /// button; with no hand the details stay hidden.
        /// </summary>
        private void ShowHandDetails(object Hand)
        {
            HHCurentHandNo = (Hand as LastHandDetailsList)?.HandNumber ?? 0;
            HHCurentHandBlinds = Blinds;
            HHTourId = TourneyId;
            LastHandDetailsListView.ItemsSource = Hand == null ? null : new List<object> { Hand };
            LastHandDetails.IsVisible = Hand != null;
            HandHistoryListGrid.IsVisible = false;
            OnClickHandHistoryImage.IsVisible = true;
            OnClickReturnImage.IsVisible = false;
        }

        /// <summary>
        /// "Hand History": swaps the details view for the list of the table's hands.
        /// </summary>
        private void OnClickHandHistory(object sender, TouchCompletedEventArgs e)
        {
            try
            {
                LastHandDetails.IsVisible = false;
                HandHistoryListGrid.IsVisible = true;
                OnClickHandHistoryImage.IsVisible = false;
                OnClickReturnImage.IsVisible = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerHandHistory OnClickHandHistory " + ex.Message);
            }
        }

        /// <summary>
        /// "Last Hand": back from the list to the details of the newest hand.
        /// </summary>
        private void OnClickReturn(object sender, TouchCompletedEventArgs e)
        {
            try
            {
                ShowHandDetails(objHandHistoryList?.FirstOrDefault());
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerHandHistory OnClickReturn " + ex.Message);
            }
        }

        /// <summary>
        /// A hand tapped in the list opens its details.
        /// </summary>
        private void HandHistoryListview_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                HandHistoryListview.SelectedItem = null;
                ShowHandDetails(e.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerHandHistory HandHistoryListview_ItemTapped " + ex.Message);
            }
        }

        /// <summary>
        /// The right-hand strip closes the popup; IsPageOpen is reset so the table can open it
        /// again.
        /// </summary>
        private async void OnBtnClosePopup(object sender, EventArgs e)
        {
            try
            {
                IsPageOpen = false;
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                {
                    await PopupNavigation.Instance.RemovePageAsync(this);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerHandHistory OnBtnClosePopup " + ex.Message);
            }
        }

        /// <summary>
        /// One action row of a street (the row PlayerHandHistory.xaml describes): position badge,
        /// nickname, action icon, amount and the player's credit after it, in the winner's colour
        /// for the winner.
        /// </summary>
        private DataTemplate CreateHandActionTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid { Padding = new Thickness(4), ColumnSpacing = 0, RowSpacing = 0 };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                foreach (var width in new double[] { 15, 35, 15, 15, 10, 10 })
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
                }

                var position = new Image { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Margin = new Thickness(0, 0, 5, 0) };
                position.SetBinding(Image.SourceProperty, new Binding("PlayerPosition", converter: GetConverter("HHPlayerPosition")));
                grid.Children.Add(position, 0, 0);

                var nickname = CreateActionLabel(LayoutOptions.StartAndExpand);
                nickname.SetBinding(Label.TextProperty, "Nickname");
                grid.Children.Add(nickname, 1, 0);

                var action = new Image { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Margin = new Thickness(0, 0, 5, 0) };
                action.SetBinding(Image.SourceProperty, new Binding("ActionType", converter: GetConverter("HHPlayerAction")));
                grid.Children.Add(action, 2, 0);

                var amount = CreateActionLabel(LayoutOptions.StartAndExpand);
                amount.SetBinding(Label.TextProperty, new Binding("ActionAmount", converter: GetConverter("BigNumberToKMBConverter"), stringFormat: "{0:0.##}"));
                grid.Children.Add(amount, 3, 5, 0, 1);

                var credit = CreateActionLabel(LayoutOptions.EndAndExpand);
                credit.Margin = new Thickness(0, 0, 5, 0);
                credit.SetBinding(Label.TextProperty, new Binding("PlayerCurrentCredit", converter: GetConverter("BigNumberToKMBConverter"), stringFormat: "{0:0.##}"));
                grid.Children.Add(credit, 4, 6, 0, 1);

                return grid;
            });
        }

        private Label CreateActionLabel(LayoutOptions horizontalOptions)
        {
            var label = new Label { HorizontalOptions = horizontalOptions, VerticalOptions = LayoutOptions.CenterAndExpand, FontSize = App.DefaultFontSize12 };
            label.SetBinding(Label.TextColorProperty, new Binding("ActionType", converter: GetConverter("HHWinnerTextColor")));
            return label;
        }

        /// <summary>
        /// Releases the page: unhooks its handlers and lets go of the hand lists.
        /// </summary>
        public void Dispose()
        {
            try
            {
                OnClickHandHistoryImage.Completed -= OnClickHandHistory;
                OnClickReturnImage.Completed -= OnClickReturn;
                HandHistoryListview.ItemTapped -= HandHistoryListview_ItemTapped;
                HandHistoryListview.ItemsSource = null;
                LastHandDetailsListView.ItemsSource = null;
                objHandHistoryList = null;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerHandHistory Dispose " + ex.Message);
            }
        }
    }
}
