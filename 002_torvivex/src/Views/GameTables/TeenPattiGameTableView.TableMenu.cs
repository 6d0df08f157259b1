/*
 * Handles the Teen Patti table's menu actions and its seat and exit flows. One dispatcher maps
 * action strings from the player menu to these actions: return to the lobby, sit out, request
 * credit or a rebuy, or close the table. Most branches hide the menu first and then check
 * MySeatNo, which is above zero while the player holds a seat. They block leaving while
 * PlayerActionButton is visible. Server requests go out as tab-separated, newline-terminated text
 * through the view model's socket SendCommand, and reserved-seat answers arrive through
 * MessagingCenter subscriptions.
 */
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using System;
using System.Linq;
using System.Threading.Tasks;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.ViewModels;
using Xamarin.Forms;
using torvivex.ViewModels.GameTables;
using Xamarin.Essentials;
using torvivex.Views;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        /// <summary>
        /// Runs the branch matching ActionType, and an unmatched string does nothing. Any exception
        /// is logged with its stack trace and not rethrown, so a menu tap never crashes the page.
        /// </summary>
        private void PlayerMenuControl_OnClicked(string ActionType)
        {
            try
            {
                switch (ActionType)
                {
                    case "MAINLOBBY":
                        // This inner try logs lobby-navigation failures under their own label, so
                        // they never reach the outer handler.
                        try
                        {
                            ShowMenuControl(false);
                            // A seated player who must still act stays at the table and sees a
                            // toast. Everyone else, seated or not, triggers a "ShowTableGameTable"
                            // message with false, sent from the App instance to whoever
                            // subscribes.
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                if (PlayerActionButton.IsVisible)
                                {
                                    CustomToast.LongMessage("Please take action before leaving the table.");
                                }
                                else
                                {
                                    MessagingCenter.Send<App, bool>((App)Application.Current, "ShowTableGameTable", false);
                                }
                            }
                            else
                                MessagingCenter.Send<App, bool>((App)Application.Current, "ShowTableGameTable", false);
                            
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error GameTable MAINLOBBY " + ex.Message);
                        }
                        break;
                    case "SITOUT":
                        ShowMenuControl(false);
                        if (objGameTablesViewModel.MySeatNo > 0)
                        {
                            // The request names the player and the table. For example, email "a@b"
                            // at table id 7 sends "SITOUT\ta@b\t7\n", and the toast says the
                            // sit-out starts from the next hand.
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("SITOUT\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid));
                            CustomToast.LongMessageBottom("You'll sitout from next hand.");
                        }
                        else
                        {
                            CustomToast.ShortMessage("Sit at table first");
                        }
                        break;
                    case "CREDIT":
                        ShowMenuControl(false);
                        // Cash or play tables open the credit popup. Tourney tables send a rebuy
                        // request instead.
                        if (!IsTourney)
                        {
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                // Fills the shared ObjCreditData before the popup opens. It takes
                                // the table's min and max limits and the wallet balance for the
                                // money type: "R" uses PlayerChip, otherwise PlayerPlayChip. It
                                // also takes the chips already at the player's seat, the seat
                                // number and the big blind.
                                CreditPopupManually = true;
                                ObjCreditData.Min_Limit = Convert.ToDouble(objTable.MinLimit);
                                ObjCreditData.Max_Limit = Convert.ToDouble(objTable.MaxLimit);
                                ObjCreditData.Credit = objGameTablesViewModel.MoneyType == "R" ? App.objMainUserViewModel.PlayerChip : App.objMainUserViewModel.PlayerPlayChip;
                                ObjCreditData.IsManually = CreditPopupManually;
                                ObjCreditData.TableCredit = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit;
                                ObjCreditData.SeatNo = objGameTablesViewModel.MySeatNo;
                                ObjCreditData.BigBlind = objGameTablesViewModel.BigBlind;
                                // The popup is opened with this data, false and 30 as its
                                // arguments.
                                OpenCreditPopup(ObjCreditData, false, 30);
                            }
                            else
                            {
                                CustomToast.ShortMessage("Sit at table first");
                            }
                        }
                        else// tourney
                        {
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                string message = "";
                                // The rebuy count is 2 when slideUp.IsRebuy2 is set and 1
                                // otherwise, giving "REBUY\tY\t2\n" or "REBUY\tY\t1\n".
                                if (slideUp.IsRebuy2)
                                {
                                    message += "REBUY\tY\t2\n";
                                }
                                else
                                {
                                    message += "REBUY\tY\t1\n";
                                }

                                // The request is sent only when the socket's SendCommand exists.
                                // After sending, the menu's threshold state is switched off.
                                if (message != "" && objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                                {
                                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(message);
                                    PlayerMenuControl.IsActiveThreshold(false);
                                }
                            }
                        }
                        break;
                    case "LEAVETABLE":
                        ShowMenuControl(false);
                        // OnCloseClicked applies the same pending-action check before showing the
                        // exit popup.
                        OnCloseClicked();
                        break;

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerMenuControl_OnClicked " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Registers, keyed to this view, handlers for the two answers to a reserved-seat offer.
        /// Both read MyReserveSeat, so it must hold the offered seat before either answer arrives.
        /// </summary>
        public void SubscribeReservedSeatAnswers()
        {
            try
            {
                MessagingCenter.Subscribe<string>(this, "NOTACCEPTSEAT", (recdCode) =>
                {

                    // A decline tells the server which seat was refused and by whom, for example
                    // "NOTACCEPTEDSEAT\t3\ta@b\n" for seat 3.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("NOTACCEPTEDSEAT\t" + MyReserveSeat + "\t" + App.objMainUserViewModel.UserEmail + "\n");
                });
                MessagingCenter.Subscribe<string>(this, "ACCEPTSEAT", (recdCode) =>
                {
                    // An accept takes the seat through the same path as tapping a seat, then opens
                    // the credit popup so the player can bring chips.
                    PlayerControl_OnSeatHereClicked(MyReserveSeat, "SEATONTABLE");
                    OnOpenCustomCreditPopup();
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("ERROR SubscribeReservedSeatAnswers {0} {1}", ex.Message, ex.StackTrace));
            }
        }
        private void OnCallTime()
        {
            try
            {
                // Any failure here is swallowed without logging.
                objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("STARTCALLTIME\n");
            }
            catch (Exception ex) { }
        }
        private void OnSitOut()
        {
            try
            {
                // Sends the same sit-out request as the menu's SITOUT. An unseated player gets no
                // message here.
                if (objGameTablesViewModel.MySeatNo > 0)
                {
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("SITOUT\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid));
                    CustomToast.LongMessageBottom("You'll sitout from next hand.");
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error GameTable OnSitOut " + ex.Message); }
        }

        /// <summary>
        /// The method is async void, so the local try must catch errors from the awaited popup
        /// push, because no caller can observe them.
        /// </summary>
        async void OnCloseClicked()
        {
            try
            {
                if (objGameTablesViewModel.MySeatNo > 0)
                {
                    if (PlayerActionButton.IsVisible)
                    {
                        CustomToast.LongMessage("Please take action before leaving the table.");
                    }
                    else if (ModCommon.IsGameTableOpen && !ObjTableExitPopup.IsPageOpen)
                    {
                        // IsInGame is true when the first hole card is a real card, neither null
                        // nor the blank image, which tells the exit popup the player holds a hand.
                        ObjTableExitPopup.IsInGame = ObjPlayerCards.PlayerCard1 != GameTableCard.BLANKIMAGE && ObjPlayerCards.PlayerCard1 != null;
                        // IsPageOpen is set before the await, so a second tap during the push
                        // fails the check above and does not push the popup twice.
                        ObjTableExitPopup.IsPageOpen = true;
                        await PopupNavigation.Instance.PushAsync(ObjTableExitPopup);
                    }
                }
                else
                {

                    // Unseated players exit at once without a confirmation popup.
                    OnExitTable(true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("GameTable OnCloseClicked" + ex.Message);
            }

        }

        private void OnMenuPopupClick(bool IsClick)
        {
        }
        private void OnLobbyMenuPopupClick(bool IsClick)
        {
        }
        /// <summary>
        /// Marks this table as the inactive tab. It turns off card highlighting, clears
        /// IsGameTabActive, notifies player control 0 with "SETACTIVETAB" "0" and marks the action
        /// buttons inactive.
        /// </summary>
        public async void ChangeHideTopTable()
        {
            try
            {
                if(objGameTablesViewModel != null)
                {
                    ObjPlayerCards.HighLightCard = GameTableCard.DNTHIGHTLIGHT;
                    objGameTablesViewModel.IsGameTabActive = false;
                    objBaseGameTable?.NotifyPlayerControl(0, "SETACTIVETAB", new string[] { "0" });
                    PlayerActionButton.IsActiveTab = false;
                }
                else
                {
                    // The view model is not yet available, so this retries every 2 seconds until
                    // it is. The retry runs on the main thread and is not awaited here.
                    Task.Delay(2000).ContinueWith(t =>
                    {
                        Device.BeginInvokeOnMainThread(ChangeHideTopTable);
                    });
                }
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error ChangeHideTopTable " + ex.Message + ex.StackTrace);
                // After logging an error, it schedules the same call again two seconds later on
                // the main thread. Awaiting only waits until that retry is queued, not until it
                // runs.
                await Task.Delay(2000).ContinueWith(t =>
                {
                    Device.BeginInvokeOnMainThread(ChangeHideTopTable);
                });
            }
        }
        /// <summary>
        /// Mirrors ChangeHideTopTable for the active tab. It turns on highlighting, sets
        /// IsGameTabActive, clears any card selection, sends "SETACTIVETAB" "1" and marks the
        /// action buttons active.
        /// </summary>
        public async void ChangeSetTopTable()
        {
            try
            {
                if (objGameTablesViewModel != null)
                {
                    ObjPlayerCards.HighLightCard = GameTableCard.HIGHTLIGHT;
                    objGameTablesViewModel.IsGameTabActive = true;
                    if(ObjPlayerCards != null)
                    {
                        ObjPlayerCards.IsSelected = false;
                    }
                    objBaseGameTable?.NotifyPlayerControl(0, "SETACTIVETAB", new string[] { "1" });
                    PlayerActionButton.IsActiveTab = true;
                }
                else
                {
                    // Until the view model exists, this retries every two seconds on the main
                    // thread without awaiting.
                    Task.Delay(2000).ContinueWith(t =>
                    {
                        Device.BeginInvokeOnMainThread(ChangeSetTopTable);
                    });
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ChangeHideTopTable " + ex.Message + ex.StackTrace);
                // After a failure it retries after two seconds, as the hide variant does.
                await Task.Delay(2000).ContinueWith(t =>
                {
                    Device.BeginInvokeOnMainThread(ChangeSetTopTable);
                });
            }
        }
    }
}
