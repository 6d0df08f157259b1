using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;
using Xamarin.Forms;
using XamForms.Controls;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// The hand replayer's filter: from and to dates, game type and won / lost / all hands;
    /// Search asks the server (GetHandVisualizerList) for the player's hands that fit and lists
    /// them in ModCommon.ObjHandVisualizerList. The page is its own binding context.
    /// </summary>
    public partial class SelectHandForVisualizer
    {
        private sealed partial class HandDetailItemTemplate
        {
            internal SelectHandForVisualizer root;
        }

        DateTime FromDate = DateTime.Today;
        DateTime ToDate = DateTime.Today;
        bool IsEndDateCalendar;
        string SelectedGameId;
        string HandType = "ALL";

        string v_StartDate;
        string v_EndDate;
        string selectedGameName;
        bool enableVisualizerFilters = true;
        bool isShowLoader;

        public string V_StartDate { get => v_StartDate; set { v_StartDate = value; OnPropertyChanged(); } }
        public string V_EndDate { get => v_EndDate; set { v_EndDate = value; OnPropertyChanged(); } }
        public string SelectedGameName { get => selectedGameName; set { selectedGameName = value; OnPropertyChanged(); } }
        /// <summary>False while a search runs, so the filters take no touch until it ends.</summary>
        public bool EnableVisualizerFilters { get => enableVisualizerFilters; set { enableVisualizerFilters = value; OnPropertyChanged(); } }
        public bool IsShowLoader { get => isShowLoader; set { isShowLoader = value; OnPropertyChanged(); } }
        public ImageSource MyWonHandImageSource => HandType == "WON" ? "VisualizerBtnWonOn.png" : "VisualizerBtnWonOff.png";
        public ImageSource MyLostHandImageSource => HandType == "LOST" ? "VisualizerBtnLostOn.png" : "VisualizerBtnLostOff.png";
        public ImageSource AllHandsImageSource => HandType == "ALL" ? "VisualizerBtnAllOn.png" : "VisualizerBtnAllOff.png";

        /// <summary>The hand picked in the list for the replay.</summary>
        public HandVisualizerDataList SelectedHand { get; private set; }

        /// <summary>
        /// Both dates start at today, the game type at the first game the server lists, and all
        /// hands (won and lost).
        /// </summary>
        public SelectHandForVisualizer()
        {
            InitializeComponent();
            V_StartDate = FromDate.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);
            V_EndDate = ToDate.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);
            Table ObjGame = ModCommon.ObjGameTypeList?.FirstOrDefault();
            SelectedGameName = ObjGame?.GameName;
            SelectedGameId = ObjGame?.GameID;
            HandDetailList.ItemsSource = ModCommon.ObjHandVisualizerList;
            BindingContext = this;
        }

        private async void OnBtnClosePopup(object sender, EventArgs e)
        {
            try
            {
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                {
                    await PopupNavigation.Instance.RemovePageAsync(this);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SelectHandForVisualizer OnBtnClosePopup " + ex.Message);
            }
        }

        /// <summary>
        /// The from date's calendar: no date after the to date.
        /// </summary>
        private void OnShowCalendar(object sender, EventArgs e)
        {
            ShowCalendar(false, FromDate, null, ToDate);
        }

        /// <summary>
        /// The to date's calendar: from the from date up to today.
        /// </summary>
        private void OnShowCalendarForEndDate(object sender, EventArgs e)
        {
            ShowCalendar(true, ToDate, FromDate, DateTime.Today);
        }

        private void ShowCalendar(bool IsEndDate, DateTime Selected, DateTime? MinDate, DateTime MaxDate)
        {
            try
            {
                IsEndDateCalendar = IsEndDate;
                ObjGameTypeList.IsVisible = false;
                CalendarCtrl.MinDate = MinDate;
                CalendarCtrl.MaxDate = MaxDate;
                CalendarCtrl.SelectedDate = Selected;
                CalendarCtrl.StartDate = Selected;
                CalendarCtrl.IsVisible = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SelectHandForVisualizer ShowCalendar " + ex.Message);
            }
        }

        /// <summary>
        /// A date picked in the calendar becomes the from or the to date, whichever calendar was
        /// opened, and the calendar closes.
        /// </summary>
        private void CalendarCtrl_DateClicked(object sender, DateTimeEventArgs e)
        {
            try
            {
                if (IsEndDateCalendar)
                {
                    ToDate = e.DateTime.Date;
                    V_EndDate = ToDate.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);
                }
                else
                {
                    FromDate = e.DateTime.Date;
                    V_StartDate = FromDate.ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);
                }
                CalendarCtrl.IsVisible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SelectHandForVisualizer CalendarCtrl_DateClicked " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the game type list, or closes it when it is open.
        /// </summary>
        private void OnShowGameTypeList(object sender, EventArgs e)
        {
            CalendarCtrl.IsVisible = false;
            ObjGameTypeList.IsVisible = !ObjGameTypeList.IsVisible;
        }

        private void ObjGameTypeList_OnSelectGameType(string GameName, string GameId)
        {
            SelectedGameName = GameName;
            SelectedGameId = GameId;
            ObjGameTypeList.IsVisible = false;
        }

        private void OnWonHandsTap(object sender, EventArgs e) => SetHandType("WON");

        private void OnLostHandsTap(object sender, EventArgs e) => SetHandType("LOST");

        private void OnAllHandsTap(object sender, EventArgs e) => SetHandType("ALL");

        /// <summary>
        /// Only the chosen one of Won, Lost and All shows its "On" image.
        /// </summary>
        private void SetHandType(string Type)
        {
            HandType = Type;
            OnPropertyChanged(nameof(MyWonHandImageSource));
            OnPropertyChanged(nameof(MyLostHandImageSource));
            OnPropertyChanged(nameof(AllHandsImageSource));
        }

        /// <summary>
        /// Search: the server's hands for the dates, game type and won / lost / all chosen; an
        /// empty reply leaves the list empty under its header. The loader shows and the filters
        /// are off while the call runs.
        /// </summary>
        private async void OnSearch_TouchCompleted(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                CalendarCtrl.IsVisible = false;
                ObjGameTypeList.IsVisible = false;
                EnableVisualizerFilters = false;
                IsShowLoader = true;
                string Result = await WebServiceCall.GetDataFromAPI("GetHandVisualizerList", new
                {
                    Nickname = App.objMainUserViewModel.UserEmail,
                    FromDate = FromDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    ToDate = ToDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    GameID = SelectedGameId,
                    HandType
                });
                ModCommon.ObjHandVisualizerList = JsonConvert.DeserializeObject<List<HandVisualizerDataList>>(Result) ?? new List<HandVisualizerDataList>();
                HandDetailList.ItemsSource = ModCommon.ObjHandVisualizerList;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SelectHandForVisualizer OnSearch_TouchCompleted " + ex.Message);
            }
            finally
            {
                IsShowLoader = false;
                EnableVisualizerFilters = true;
            }
        }

        /// <summary>
        /// Rows need nothing when they come into view: the search lists all its hands at once.
        /// </summary>
        private void Cell_OnAppearing(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A hand tapped is the one picked for the replay, and the filter closes.
        /// </summary>
        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item is HandVisualizerDataList Hand)
                {
                    SelectedHand = Hand;
                    await PopupNavigation.Instance.RemovePageAsync(this);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SelectHandForVisualizer Handle_ItemTapped " + ex.Message);
            }
        }
    }
}
