using DLToolkit.Forms.Controls;
using MR.Gestures;
using Rg.Plugins.Popup.Services;
using System;
using System.Diagnostics;
using torvivex.Env;
using torvivex.Models;
using torvivex.NativeControls;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Lobby;
using torvivex.WebCall;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using Plugin.SimpleAudioPlayer;
namespace torvivex.Views.Lobby
{
    public partial class NewGameLobby : ContentPage, IDisposable, IDialogNotifier, IMenuContainerPage, IResourcesProvider
    {
        GameLobbyViewModel vm = new GameLobbyViewModel();
        /// <summary>
        /// The table row last tapped: a Table from the list.
        /// </summary>
        dynamic ObjLobbyData;
        bool IsTapped;
        bool isLandscape;
        ThreadTimer taTimerFetch;
        IDialogNotifier mDialogNotifer;
        Thickness SafeAreaPadding;
        BoxView panel = new BoxView();
        GameLobbyItemLandscapeTemplateSelctor FlowColumnTemplate;
        RewardDetails ObjRewardDetails;

        IPhone.MenuOption mMenuOption => MenuOption;

        private object _Window;
        /// <summary>
        /// What the page is attached to (the application once it is on screen); null when detached.
        /// </summary>
        public object Window
        {
            get => _Window;
            private set
            {
                _Window = value;
                OnPropertyChanged(nameof(Window));
            }
        }

        private bool _isLoading;
        public bool isLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(isLoading));
            }
        }

        bool IResourcesProvider.IsResourcesCreated => Resources.Count > 0;

        public GTSlideMenuView SlideMenu { get => MenuOption; set { } }
        public bool IsShown { get => vm.IsMenuVisible || vm.IsIPhoneMenuVisible; set { } }
        public Action ShowMenuAction { get; set; }
        public Action HideMenuAction { get; set; }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            ShowMenuAction = () => OnMenuButtonClicked(true);
            HideMenuAction = () => OnMenuButtonClicked(false);
            Window = Parent;
        }

        /// <summary>
        /// Reloads the table list of the lobby on screen, from the refresh timer or MSG_GM_REFRESH.
        /// </summary>
        public static void FetchandUpdateGameTablesList(bool IsShowLoader)
        {
            NewGameLobby ObjLobby = Utility.NavigationService.CurrentLobbyPage;
            if (ObjLobby == null)
                return;
            if (IsShowLoader)
                ObjLobby.vm.IsBusy = true;
            ObjLobby.LoadLobbydata();
        }

        void StartTableListFetch(Utility.NavigationService sender, bool IsShowLoader)
        {
            FetchandUpdateGameTablesList(IsShowLoader);
        }

        /// <summary>
        /// First load of the page: the tables, then the banner, my active tables and their count
        /// and the daily rewards.
        /// </summary>
        async void FetchNewItems()
        {
            try
            {
                vm.IsBusy = true;
                LoadLobbydata();
                AdvertiseBanner ObjBanner = await vm.BannerData();
                if (ObjBanner != null && !string.IsNullOrEmpty(ObjBanner.BannerURL))
                    CV_TopAdvertiseBanner.Source = ObjBanner.BannerURL;
                await vm.GetActiveTables();
                await vm.GetActiveTablesCount();
                ObjRewardDetails = await vm.GetRewardDetails();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewGameLobby-FetchNewItems " + ex.Message);
            }
        }

        /// <summary>
        /// Loads the Teen Patti tables for the current filters into the list and the grid.
        /// </summary>
        public async void LoadLobbydata()
        {
            try
            {
                RingTables ObjTables = await vm.GetLobbyTables();
                RingTableList ObjList = ObjTables?.TeenPattiGameTables ?? new RingTableList();
                GameTableList.ItemsSource = ObjList;
                GameTableList2.FlowItemsSource = ObjList;
                vm.IsShowNoDataFoundIcon = ObjList.Count == 0;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewGameLobby-LoadLobbydata " + ex.Message);
            }
            vm.IsBusy = false;
        }

        private void CSTCheckBox_OnCheckedChanged(object sender, bool IsChecked)
        {
            string CheckID = ((CSTCheckBox)sender).CheckID;
            if (CheckID == "HideFullTbl")
                LobbyFilters.b_HideFullTbl = IsChecked;
            else if (CheckID == "HideEmptyTbl")
                LobbyFilters.b_HideEmptyTbl = IsChecked;
            LoadLobbydata();
        }

        /// <summary>
        /// The rotate gesture switches between the list and the grid of tables.
        /// </summary>
        private void Cell_Rotated(object sender, RotateEventArgs e)
        {
            bool IsGrid = !GameTableList2.IsVisible;
            GameTableList.IsVisible = !IsGrid;
            GameTableList2.IsVisible = IsGrid;
            if (IsGrid)
                SetFlowColumnCount();
            vm.IsVisibleGestureAnimation = false;
        }

        private void OnTabFilter_Tapped(object sender, EventArgs e)
        {
            SetGameType("FILTER");
        }

        /// <summary>
        /// A tap outside the menus and the filter panel closes them.
        /// </summary>
        private void OnImageBGTap(object sender, EventArgs e)
        {
            OnMenuButtonClicked(false);
            ItemClicked_Reset(null, null);
        }

        private void OnButtonGameTypeTapped(object sender, EventArgs e)
        {
            OnImageBGTap(sender, e);
        }

        /// <summary>
        /// The filter panel closes; when it was applied (sender is the panel) the list reloads.
        /// </summary>
        private void ItemClicked_Reset(object sender, object e)
        {
            vm.IsFilterVisible = false;
            vm.IsBGFrameVisible = false;
            vm.BtnFilterSelected = false;
            if (sender != null)
                LoadLobbydata();
        }

        /// <summary>
        /// Shows or hides the lobby menu: the top bar on an iPhone, the side menu elsewhere.
        /// </summary>
        private void OnMenuButtonClicked(bool IsClick)
        {
            bool IsShow = IsClick && !IsShown;
            vm.IsIPhoneMenuVisible = IsShow && Device.RuntimePlatform == Device.iOS;
            vm.IsMenuVisible = IsShow && Device.RuntimePlatform != Device.iOS;
            vm.IsBGFrameVisible = IsShow;
        }

        private void MenuOption_OnMenuClicked(string MenuName)
        {
            OnMenuButtonClicked(false);
            if (MenuName == "FILTER")
                SetGameType("FILTER");
            else
                Views.IPhone.MenuOption.SendToApp(MenuName);
        }

        /// <summary>
        /// Opens the lobby of a game by its id; this lobby holds Teen Patti alone.
        /// </summary>
        private void OnClickedGame(object GameId)
        {
            LoadLobbydata();
        }

        private int GetFlowColumnCount()
        {
            return isLandscape ? 3 : 2;
        }

        private void SetFlowColumnCount()
        {
            GameTableList2.FlowColumnCount = GetFlowColumnCount();
        }

        private void Device_OnDeviceOrientationChanged()
        {
            SetFlowColumnCount();
        }

        private void setFontSize(NativeLabel ObjLabel)
        {
            ObjLabel.FontSize = App.DefaultFontSize15;
        }

        private void DebugLog(string Message)
        {
            Debug.WriteLine(Message);
        }

        private sealed partial class GameTableRowTemplate
        {
            internal NewGameLobby root;
            internal object[] parentValues;
        }

        private sealed partial class GameTableTileTemplate
        {
            internal NewGameLobby root;
            internal object[] parentValues;
        }
    }
}
