/*
 * Builds the Teen Patti table's overlay views and menu, and fetches hand history from the web
 * service. GameTablePanel stacks hidden notifier, close, tourney, slide-up and no-internet panels
 * over MainGridLayout. AddMenuOptionView adds a menu whose visibility is bound to IsMenuVisible,
 * and ShowMenuControl changes that flag. The two history methods call named API endpoints and
 * parse the JSON into dynamic rows. They log failures instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using torvivex;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;
using static torvivex.ViewModels.GameTables.TeenPattiGameTableViewModel;
using Plugin.SimpleAudioPlayer;
using static torvivex.Views.GameTables.SubViews.CSTGameTableMenuControl;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        /// <summary>
        /// Returns the signed-in user's own three cards for each past hand at this table. A failure
        /// at any stage is logged and leaves an empty or partial list instead of an exception.
        /// </summary>
        private async Task<ObservableCollection<LastHandDetailsList>> GetTeenPattiTableHandHistry()
        {
            // The result starts empty and is returned unchanged if the call or the parse fails, so
            // this method always hands back a collection.
            ObservableCollection<LastHandDetailsList> tablePlayerHandResult = new ObservableCollection<LastHandDetailsList>();
            try
            {
                // The server holds this table's hands; an empty reply deserializes to null, so the
                // null check guards the loop and the method then returns an empty collection.
                string Result = await WebServiceCall.GetDataFromAPI("GetTeenPattiTableHandHistry", new AuthorisedFilter { TableId = objGameTablesViewModel.tableid });
                ObservableCollection<dynamic> objResult = JsonConvert.DeserializeObject<ObservableCollection<dynamic>>(Result);
                if (objResult != null)
                {
                    tablePlayerHandList = new ObservableCollection<LastHandDetailsList>();
                    for (int nHand = 0; nHand < objResult.Count; nHand++)
                    {
                        // The inner try isolates each row. If a row has no Cards, has fewer than
                        // three comma-separated entries or has a non-numeric token, it is logged
                        // and skipped, and the remaining hands still load.
                        try
                        {
                            // The shared CurrentHandDeatials field gets a fresh object on every
                            // pass, so each entry added below is a separate instance.
                            CurrentHandDeatials = new LastHandDetailsList();
                            string[] cards = ((string)objResult[nHand].Cards).Split(",");
                            CurrentHandDeatials.otherPlayerDetails = new ObservableCollection<OtherPlayerDetails>();
                            // A token containing -1 or -2 marks a card that is not shown, and its
                            // MyCard slot keeps its default. Example: Cards "12,-1,40" sets
                            // MyCard1 from 12 and MyCard3 from 40, and leaves MyCard2 unset.
                            if (!cards[0].Contains("-1") && !cards[0].Contains("-2"))
                            {
                                CurrentHandDeatials.MyCard1 = ModCommon.GetDeckCard(Convert.ToInt32(cards[0]));
                            }
                            if (!cards[1].Contains("-1") && !cards[1].Contains("-2"))
                            {
                                CurrentHandDeatials.MyCard2 = ModCommon.GetDeckCard(Convert.ToInt32(cards[1]));
                            }
                            if (!cards[2].Contains("-1") && !cards[2].Contains("-2"))
                            {
                                CurrentHandDeatials.MyCard3 = ModCommon.GetDeckCard(Convert.ToInt32(cards[2]));
                            }
                            // HandID is read from a dynamic row, so a type mismatch fails at
                            // runtime and goes to the per-hand catch.
                            CurrentHandDeatials.HandNumber = objResult[nHand].HandID;
                            // Every row carries the signed-in user's email, because these entries
                            // hold that user's cards.
                            CurrentHandDeatials.PlayerName = App.objMainUserViewModel.UserEmail;
                            tablePlayerHandResult.Add(CurrentHandDeatials);
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error OnHandHistory-GetSelfCardsDetails  " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HandHistory-GetHandData " + ex.Message);
            }
            return tablePlayerHandResult;
        }
        /// <summary>
        /// Fetches review data for one hand, keyed by hand number in an anonymous filter object,
        /// and leaves the rows dynamic for the caller to read.
        /// </summary>
        private async Task<ObservableCollection<dynamic>> GetTeenPattiHandHistoryReview(int HandNumber)
        {
            ObservableCollection<dynamic> Result = new ObservableCollection<dynamic>();
            try
            {
                // A reply that deserializes to null replaces the empty default, so null can reach
                // the caller. The empty collection is returned only when an exception is thrown.
                Result = JsonConvert.DeserializeObject<ObservableCollection<dynamic>>(await WebServiceCall.GetDataFromAPI("GetTeenPattiHandHistoryReview", new { HandNumber }));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TeenPattiGameTableView-GetTeenPattiHandHistoryReview " + ex.Message);
            }
            return Result;
        }
        public void GameTablePanel()
        {
            try
            {
                // The notifier sits centered and shifted up by 20 scaled units, rounded to one
                // decimal. With DisplayScaleY 1.5, TranslationY is -30.
                TableNotifier = new CSTNotificationBox
                {
                    IsVisible = false,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    TranslationX = 0,
                    TranslationY = Math.Round(App.DisplayScaleY * -20, 1)
                };
                // Every overlay spans rows 0–1 of column 0 so it covers the whole table area. The
                // grid draws later children over earlier ones, so the add order sets the stacking.
                Grid.SetRow(TableNotifier, 0);
                Grid.SetRowSpan(TableNotifier, 2);
                Grid.SetColumn(TableNotifier, 0);
                MainGridLayout.Children.Add(TableNotifier);
                ObjCloseGameTableView = new SubViews.CloseGameTableView()
                {
                    IsVisible = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                };
                // Popup actions from this view and the tourney views all go to the same
                // All_PopupCommand handler.
                ObjCloseGameTableView.PopupCommand += (obj) => { return All_PopupCommand(obj); };
                Grid.SetRow(ObjCloseGameTableView, 0);
                Grid.SetRowSpan(ObjCloseGameTableView, 2);
                Grid.SetColumn(ObjCloseGameTableView, 0);
                MainGridLayout.Children.Add(ObjCloseGameTableView);
                // Tourney tables also get the add-on/rebuy, deal and winner panels, and
                // IsActiveThreshold(false) is called on the player menu first.
                if (IsTourney)
                {
                    PlayerMenuControl.IsActiveThreshold(false);
                    TourneyAddOnRebuy = new Views.GameTables.SubViews.TourneyAddOnRebuyView()
                    {
                        IsVisible = false,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                    };
                    TourneyAddOnRebuy.PopupCommand += (obj) => { return All_PopupCommand(obj); };
                    Grid.SetRow(TourneyAddOnRebuy, 0);
                    Grid.SetRowSpan(TourneyAddOnRebuy, 2);
                    Grid.SetColumn(TourneyAddOnRebuy, 0);
                    MainGridLayout.Children.Add(TourneyAddOnRebuy);
                    TourneyDealView = new Views.GameTables.SubViews.TourneyDealDetailsView()
                    {
                        IsVisible = false,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                    };
                    TourneyDealView.PopupCommand += (obj) => { return All_PopupCommand(obj); };
                    Grid.SetRow(TourneyDealView, 0);
                    Grid.SetRowSpan(TourneyDealView, 2);
                    Grid.SetColumn(TourneyDealView, 0);
                    MainGridLayout.Children.Add(TourneyDealView);

                    // The winner panel is centered at a fixed 233 by 250 instead of filling the
                    // grid like the other tourney overlays.
                    ObjTourneyWinnerPanel = new SubViews.TourneyWinnerPanel()
                    {
                        IsVisible = false,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        HeightRequest = 250,
                        WidthRequest = 233
                    };
                    Grid.SetRow(ObjTourneyWinnerPanel, 0);
                    Grid.SetRowSpan(ObjTourneyWinnerPanel, 2);
                    Grid.SetColumn(ObjTourneyWinnerPanel, 0);
                    MainGridLayout.Children.Add(ObjTourneyWinnerPanel);
                }
                #region Slide Up Panel
                // The slide-up panel takes the RIT and tourney flags at construction, so its
                // content depends on the table type.
                slideUp = new SubViews.CSTGameTableSlideUpPanel(IsRITTable, IsTourney);
                slideUp.IsVisible = false;
                slideUp.HorizontalOptions = LayoutOptions.FillAndExpand;
                slideUp.VerticalOptions = LayoutOptions.FillAndExpand;
                slideUp.OnCloseSlideUp += OnBottomMenuBGTapped;
                Grid.SetRow(slideUp, 0);
                Grid.SetRowSpan(slideUp, 2);
                Grid.SetColumn(slideUp, 0);
                MainGridLayout.Children.Add(slideUp);
                #endregion
                // The rebuy/add-on limits can only be set after slideUp exists. If Convert.ToInt32
                // throws on a chip value, control jumps to the catch and the no-internet view is
                // never added.
                if (IsTourney)
                {
                    slideUp.ADDONREBUY_Validations(Convert.ToInt32(objTable.ReBuyChips), Convert.ToInt32(objTable.AddonChips));
                }
                // This view is added last, so when shown it sits above every other overlay.
                NoInterNetConnectionView = new Views.GameTables.SubViews.CSTNoInternetView()
                {
                    IsVisible = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(NoInterNetConnectionView, 0);
                Grid.SetRowSpan(NoInterNetConnectionView, 2);
                Grid.SetColumn(NoInterNetConnectionView, 0);
                MainGridLayout.Children.Add(NoInterNetConnectionView);
            }
            catch (Exception ex)
            {
                // Views added before a failing step stay in the grid. The log records only the
                // message.
                ModCommon.TraceLog("GameTable GameTablePanel : " + ex.Message);
            }
        }
        void OnBottomMenuBGTapped()
        {
        }
        /// <summary>
        /// Adds the table menu at the top-left of the grid. The view must exist before
        /// ShowMenuControl can animate it.
        /// </summary>
        void AddMenuOptionView()
        {
            objmenuOption = new SubViews.TableMenuOption();
            objmenuOption.HorizontalOptions = LayoutOptions.Start;
            objmenuOption.VerticalOptions = LayoutOptions.Start;
            // Both margins are given in pixels and converted to dp with the height conversion, so
            // 50 and 120 scale with screen height.
            objmenuOption.Margin = new Thickness(App.ConvertHeightPixelsToDp(50), App.ConvertHeightPixelsToDp(120), 0, 0);
            // Visibility is bound to IsMenuVisible on the current binding context. ShowMenuControl
            // changes that flag instead of setting IsVisible directly.
            objmenuOption.SetBinding(VisualElement.IsVisibleProperty, "IsMenuVisible");
            // Slider clicks in the menu are passed on to PlayerMenuControl_OnClicked.
            objmenuOption.OnNewSliderClicked += (obj1) => { PlayerMenuControl_OnClicked(obj1); };
            Grid.SetRow(objmenuOption, 0);
            Grid.SetRowSpan(objmenuOption, 2);
            Grid.SetColumn(objmenuOption, 0);
            MainGridLayout.Children.Add(objmenuOption);
        }
        /// <summary>
        /// If AddMenuOptionView has not run, objmenuOption is null and the resulting exception is
        /// caught and logged.
        /// </summary>
        public void ShowMenuControl(bool Show)
        {
            try
            {
                if (Show)
                {
                    // A one-millisecond animation runs the callback, which sets the flag, and the
                    // binding then shows the menu. So the change happens on an animation frame,
                    // not inline.
                    objmenuOption.Animate("MenuControlVisible", new Animation((v) => { objGameTablesViewModel.IsMenuVisible = true; }, 0, 1), 1, 1, Easing.Linear);
                }
                else
                {
                    // Hiding uses its own animation name, so it runs under a separate handle from
                    // the show animation.
                    objmenuOption.Animate("MenuControlVisible1", new Animation((v) => { objGameTablesViewModel.IsMenuVisible = false; }, 0, 1), 1, 1, Easing.Linear);
                }
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error ShowMenuControl " + ex.Message + ex.StackTrace);
            }
        }
    }
}
