using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MR.Gestures;
using Newtonsoft.Json;
using torvivex.Models;
using torvivex.ResourceWrapper;
using torvivex.taashCLS;
using torvivex.Utility;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Lobby;
using torvivex.Views.Activity;
using torvivex.Views.GlobalTournaments;
using torvivex.WebCall;
using Xamarin.Forms;

namespace torvivex.Views.Lobby
{
    public partial class NewTourneyLobby : ContentPage, IDisposable, IMenuContainerPage
    {
        GameLobbyViewModel vm = new GameLobbyViewModel();
        /// <summary>
        /// The tournament last tapped: an MTTTable from the list.
        /// </summary>
        MTTTable ObjTourneyData;

        Xamarin.Forms.Grid MainLayout => MainGrid;

        public GTSlideMenuView SlideMenu { get => MenuOption; set { } }
        public bool IsShown { get => MenuOption.IsVisible || IPhoneMenuOption.IsVisible; set { } }
        public Action ShowMenuAction { get; set; }
        public Action HideMenuAction { get; set; }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            ShowMenuAction = () => OnMenuButtonClicked(true);
            HideMenuAction = () => OnMenuButtonClicked(false);
        }

        bool IsRunningTourneyOffered;

        /// <summary>
        /// Reloads the tournament list for the current tab and filters: the refresh command, the
        /// tabs, the filter panel and the live update call it.
        /// </summary>
        public async void LoadTourneyList()
        {
            await GetTourneyTemplates_InLobby();
        }

        /// <summary>
        /// The membership plans the player may buy.
        /// </summary>
        private async Task GetEligiblePlan()
        {
            try
            {
                CommonFilter ObjCommonFilter = new CommonFilter();
                ObjCommonFilter.SkinId = App.objMainUserViewModel.SkinID;
                string res = await WebServiceCall.GetDataFromAPI("GetEligiblePlan", ObjCommonFilter);
                lstplan = JsonConvert.DeserializeObject<List<Plans>>(res) ?? new List<Plans>();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTourneyLobby-GetEligiblePlan " + ex.Message);
            }
        }

        /// <summary>
        /// Loads the tournaments for the current tab and filters into the list and the grid; the
        /// "NoDataFound" image shows when there are none.
        /// </summary>
        private async Task GetTourneyTemplates_InLobby()
        {
            try
            {
                MTTTables ObjTables = await vm.GetTourneyTables(CurrentTourneyFilter);
                MTTTableList ObjList = ObjTables?.MTTGameTables ?? new MTTTableList();
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    TourneyList1.ItemsSource = ObjList;
                    TourneyList2.FlowItemsSource = ObjList;
                    ImgNoDataFound.IsVisible = ObjList.Count == 0;
                });
                await OfferRunningTourneys(ObjList);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTourneyLobby-GetTourneyTemplates_InLobby " + ex.Message);
            }
        }

        /// <summary>
        /// On the lobby's first load, the running tournaments the player has joined pop up once,
        /// to join their tables (AutoPopupTournament).
        /// </summary>
        async Task OfferRunningTourneys(MTTTableList ObjList)
        {
            if (IsRunningTourneyOffered)
                return;
            IsRunningTourneyOffered = true;
            ModCommon.RunningTourneyList.Clear();
            foreach (MTTTable Tourney in ObjList.Where(Tourney => Tourney.IsJoined && Tourney.Status.ToUpper() == "RUNNING"))
                ModCommon.RunningTourneyList.Add(new AutoPopupTournamentClass { TournamentId = Tourney.TourID.ToString(), TournamentName = Tourney.TourName, TournamentGameType = Tourney.ShowGameType });
            if (ModCommon.RunningTourneyList.Count > 0)
                await Device.InvokeOnMainThreadAsync(() => Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AutoPopupTournament()));
        }

        /// <summary>
        /// Starts the live update of the list (and the campaigns'); OnDisappearing stops them.
        /// </summary>
        private void SubscribeMethods()
        {
            UpdatetourneyTemp = new UpdateTournamentTemplate(LoadTourneyList, Utils.ONLINE_USER_SYNC_DUR);
            updatecampaignview = new UpdateCampaignlive();
            updateBookTournament = new UpdateBookedCampaignLive();
        }

        /// <summary>
        /// A tapped tournament that takes registrations opens its registration (the tournament's
        /// information from the server); any other opens its details.
        /// </summary>
        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                ObjTourneyData = e.Item as MTTTable;
                if (ObjTourneyData == null)
                    return;
                if (ObjTourneyData.Status.ToUpper() is "REGISTERING" or "LATE REG" or "LATE REGISTRATION")
                {
                    string Reply = await WebServiceCall.GetDataFromAPI("GetTournamentInfo", new TourneyLobbyFilter { TourId = ObjTourneyData.TourID.ToString(), LoginName = App.objMainUserViewModel.UserEmail, SkinID = App.objMainUserViewModel.SkinID.ToString() });
                    var ObjRegistration = new TournamentRegistration { tournamentInfo = JsonConvert.DeserializeObject<TournamentInfo>(Reply), IsPageOpen = true };
                    ObjRegistration.TournyRegisterCommand += LoadTourneyList;
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjRegistration);
                    return;
                }
                await Navigation.PushAsync(new TournamentGameDetails(false, 0, 0, "0", this));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTourneyLobby-Handle_ItemTapped " + ex.Message);
            }
        }

        private void OnAllTab_Tapped(object sender, EventArgs e)
        {
            SetTourneyGameType("ALL");
        }

        private void OnBtnTexasTab_Tapped(object sender, EventArgs e)
        {
            SetTourneyGameType("NLH");
        }

        private void OnBtnOmahaTab_Tapped(object sender, EventArgs e)
        {
            SetTourneyGameType("PLO");
        }

        /// <summary>
        /// Selects a tab (ALL, NLH or PLO): its On image shows, the others' Off images, and the
        /// list reloads with that game type (no game type for ALL).
        /// </summary>
        private void SetTourneyGameType(string GameType)
        {
            BtnAllGames_Over.Opacity = GameType == "ALL" ? 1 : 0;
            BtnAllGames.Opacity = 1 - BtnAllGames_Over.Opacity;
            BtnTexas_Over.Opacity = GameType == "NLH" ? 1 : 0;
            BtnTexas.Opacity = 1 - BtnTexas_Over.Opacity;
            BtnOmaha_Over.Opacity = GameType == "PLO" ? 1 : 0;
            BtnOmaha.Opacity = 1 - BtnOmaha_Over.Opacity;
            CurrentTourneyFilter.GameTableType.Clear();
            if (GameType != "ALL")
                CurrentTourneyFilter.GameTableType.Add(GameType);
            LoadTourneyList();
        }

        private void OnBtnTourneyFilter_Tapped(object sender, EventArgs e)
        {
            bool IsShow = !TourneyFilterOption.IsVisible;
            TourneyFilterOption.IsVisible = IsShow;
            FrameTourn.IsVisible = IsShow;
        }

        /// <summary>
        /// The filter panel closes; when it was applied (sender is the panel) the list reloads.
        /// </summary>
        private void ItemClicked_Reset(object sender, object e)
        {
            TourneyFilterOption.IsVisible = false;
            FrameTourn.IsVisible = false;
            if (sender != null)
                LoadTourneyList();
        }

        /// <summary>
        /// A tap outside the menus and the filter panel closes them.
        /// </summary>
        private void OnImageBGTap(object sender, EventArgs e)
        {
            OnMenuButtonClicked(false);
            ItemClicked_Reset(null, null);
        }

        /// <summary>
        /// The rotate gesture switches between the list and the grid of tournaments.
        /// </summary>
        private void Cell_Rotated(object sender, RotateEventArgs e)
        {
            bool IsGrid = !TourneyList2.IsVisible;
            TourneyList1.IsVisible = !IsGrid;
            TourneyList2.IsVisible = IsGrid;
            Settings.AppLaunchFirstTime = false;
            closegestureview();
        }

        /// <summary>
        /// Shows the "Drag down to change view" hint.
        /// </summary>
        private void ViewGesturedownanimation()
        {
            IconSwipeDownGesture.IsVisible = true;
            lblGeastureLable.IsVisible = true;
        }

        private void closegestureview()
        {
            IconSwipeDownGesture.IsVisible = false;
            lblGeastureLable.IsVisible = false;
        }

        /// <summary>
        /// Shows or hides the lobby menu: the top bar on an iPhone, the side menu elsewhere.
        /// </summary>
        private void OnMenuButtonClicked(bool IsClick)
        {
            bool IsShow = IsClick && !IsShown;
            IPhoneMenuOption.IsVisible = IsShow && Device.RuntimePlatform == Device.iOS;
            MenuOption.IsVisible = IsShow && Device.RuntimePlatform != Device.iOS;
            FrameTourn.IsVisible = IsShow;
        }

        private void MenuOption_OnMenuClicked(string MenuName)
        {
            OnMenuButtonClicked(false);
            if (MenuName == "FILTER")
                OnBtnTourneyFilter_Tapped(null, null);
            else
                Views.IPhone.MenuOption.SendToApp(MenuName);
        }

        /// <summary>
        /// Opens a club's menu ("club,menu,submenu"): the club the player is registered in becomes
        /// the page's club. This app has no club pages, so nothing more shows.
        /// </summary>
        private Task AccessMenuView_Club(Xamarin.Forms.Grid Layout, NewTourneyLobby Page, string Menu)
        {
            Currentclub = Registeredclub;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the video menu: a VideoView over the page's layout.
        /// </summary>
        private Task AccessMenuView_Video(Xamarin.Forms.Grid Layout, NewTourneyLobby Page, string Menu)
        {
            return Device.InvokeOnMainThreadAsync(() => Layout.Children.Add(new VideoView(), 0, 3, 0, 4));
        }

        /// <summary>
        /// A club's popup message becomes the page's current message; it carries only its id here,
        /// so there is no text to show.
        /// </summary>
        private void ShowClubMenuPopUp(MobileMessage ObjMessage)
        {
            CurMessage = ObjMessage;
        }

        /// <summary>
        /// The page is replaced: the live update stops.
        /// </summary>
        public void Dispose()
        {
            UpdatetourneyTemp?.Isclosedthepage();
        }
    }
}
