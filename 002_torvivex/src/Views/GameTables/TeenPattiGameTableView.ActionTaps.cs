/*
 * Handles taps on the game table's action panel and toolbar by sending plain-text socket commands
 * and opening popup pages. Each command is a keyword, optionally followed by tab-separated fields
 * such as the user's email, the table id or an amount, and it ends with a newline; it goes out
 * through the table view model's socket client. ActionControl_OnButtonClickEvent maps an action
 * name to a command and then decides which panel ActionControl shows. The stats and hand history
 * handlers fill shared popup instances and push them, with each popup's IsPageOpen flag blocking a
 * second open. Every handler with a body wraps its work in try/catch, and most write the exception
 * to the trace log.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Runtime;
using DLToolkit.Forms.Controls;
using Newtonsoft.Json;
using Rg.Plugins.Popup;
using torvivex.UtilityClasses;
using torvivex.ViewModels;
using torvivex.ViewModels.GameTables;
using torvivex.Views.ActionButton;
using torvivex.Views.CocossharpGameTable;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using torvivex.Views.GameTables.SubViews;
using torvivex.WebCall;
using Xamarin.Forms;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        /// <summary>
        /// Runs when the action panel raises a button click; ActionValue is not read here. After
        /// the switch, most actions fall through to the panel reset at the end, so the panel a case
        /// sets can be replaced there. The method is async void, so the outer catch is what keeps
        /// an exception from escaping to the event source.
        /// </summary>
        private async void ActionControl_OnButtonClickEvent(string ActionType, double ActionValue)
        {
            try
            {
                // This check sits outside the switch, and no case matches "Post Big Blind". After
                // posting, that action falls through to the panel reset below.
                if (ActionType is "Post Big Blind")
                {
                    // For "NL" stake tables the amount sent is BigBlind, otherwise SmallBlind.
                    // Turning auto-post on both locally and on the server keeps later blinds from
                    // needing a tap.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("POSTSMALLBLIND\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objTable.StakeType == "NL" ? objGameTablesViewModel.BigBlind : objGameTablesViewModel.SmallBlind));
                    objGameTablesViewModel.SmallBlindCount++;
                    ObjTableSettingPopup.IsAutopPostBlind = true;
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("AUTOPOSTBLINDON\t{0}\n", App.objMainUserViewModel.UserEmail));
                }

                switch (ActionType)
                {
                    // IAMBACKPANEL is set here, but the reset at the end of the method then
                    // replaces it with SITOUTPANEL or BACKPANEL.
                    case "SITBACK":
                        objBaseGameTable?.NotifyPlayerControl(0, "SITBACK", new string[] { "" });
                        ActionControl.ControlPNLType = GameActionPanel.IAMBACKPANEL;
                        objGameTablesViewModel.isStandup = false;
                        break;
                    case "STANDUP":
                        try
                        {
                            // Only a seated player (seat number above 0) can stand up; otherwise
                            // nothing is sent and the panel reset still runs.
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("CHANGESEAT\n");
                                objGameTablesViewModel.isStandup = true;
                                objBaseGameTable?.NotifyPlayerControl(0, "STANDUP", new string[] { "" });
                                // SITBACKPANEL is one of the two panels the final reset leaves
                                // alone, so it stays after this case.
                                ActionControl.ControlPNLType = GameActionPanel.SITBACKPANEL;
                                // The short delay lets the panel change apply before the toast
                                // appears; any exception in this case is silently dropped.
                                await Task.Delay(100);
                                CustomToast.ShortMessage("You have stood up from the table");
                            }
                        }
                        catch (Exception) { }
                        break;
                    // JOINCOUNT follows the join or leave command so the server reports the
                    // waiting-list count again.
                    case "UNJOINWAITLIST":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("UNJOINWAIT\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid));
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("JOINCOUNT\n");

                        break;
                    case "JOINWAITLIST":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("JOINWAIT\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid));
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("JOINCOUNT\n");
                        break;
                    case "WAITINGLIST":
                        try
                        {
                            // WAITRANKPANEL is kept because this case returns before the final
                            // panel reset.
                            ActionControl.ControlPNLType = GameActionPanel.WAITRANKPANEL;
                            objWaitingPlayersPage.TableID = Convert.ToString(objTable.tableid);
                            // PushAsync is not awaited, so only errors raised before its first
                            // await reach the catch; in that case the break leads on to the panel
                            // reset.
                            PopupNavigation.Instance.PushAsync(objWaitingPlayersPage, true);
                            ActionControl.ShowWaitListButtonOnUnjoinPanel(true); 
                            return;
                        }
                        catch (Exception e)
                        {
                            ModCommon.TraceLog("Error WaitingPlayersPage " + e.Message + e.StackTrace);
                        }
                        break;
                    // ShowMuckOtherUserName is sent as the second field, next to the user's email.
                    case "SHOW":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("SHOWCARDS\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, ShowMuckOtherUserName));
                        break;
                    case "MUCK":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("MUCKCARDS\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, ShowMuckOtherUserName));
                        break;
                    case "ACCEPT":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("RUNITTWICEACCEPT\n");
                        break;
                    case "REJECT":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("RUNITTWICEREJECT\n");
                        break;
                    case "BACK":
                        try
                        {
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                // Resuming needs more chips than the big blind, strictly: with
                                // credit 20 and a big blind of 20 the player gets the out-of-chips
                                // toast instead. In a tournament the credit check is skipped.
                                if ((GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit > objGameTablesViewModel.BigBlind) || IsTourney)
                                {
                                    var scommand = string.Format("BACK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid);
                                    if (!String.IsNullOrWhiteSpace(scommand))
                                    {
                                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(scommand);
                                    }
                                    // The local back state is cleared only after the BACK command
                                    // has been sent.
                                    ONBackStateChanged(false);
                                }
                                else
                                {
                                    // In a tournament the credit test above always passes, so this
                                    // branch runs only on cash tables.
                                    if (!IsTourney)
                                    {
                                        CustomToast.ShortMessage("You are out of chips, please reload to join the game.");
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog($"GameTable OnIamBackClicked1() {ex.Message} {ex.StackTrace}");
                        }
                        break;
                    case "POSTBB":
                        // Same amount rule as the small blind: BigBlind on "NL" tables, else
                        // SmallBlind. BigBlindCount is incremented here, where the small-blind
                        // cases increment SmallBlindCount.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("POSTBIGBLIND\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objTable.StakeType == "NL" ? objGameTablesViewModel.BigBlind : objGameTablesViewModel.SmallBlind));
                        objGameTablesViewModel.BigBlindCount++;
                        ObjTableSettingPopup.IsAutopPostBlind = true;
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("AUTOPOSTBLINDON\t{0}\n", App.objMainUserViewModel.UserEmail));
                        break;
                    // All three actions send the same small-blind post and also turn auto-post on.
                    case "POSTSB":
                    case "POSTMBBB":
                    case "POSTMSBB":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("POSTSMALLBLIND\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objTable.StakeType == "NL" ? objGameTablesViewModel.BigBlind : objGameTablesViewModel.SmallBlind));
                        objGameTablesViewModel.SmallBlindCount += 1;
                        ObjTableSettingPopup.IsAutopPostBlind = true;
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("AUTOPOSTBLINDON\t{0}\n", App.objMainUserViewModel.UserEmail));
                        break;
                    // The server is told now, but the toast tells the player the sit-out takes
                    // effect from the next hand.
                    case "SITOUT":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("SITOUT\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid));
                        CustomToast.LongMessageBottom("You'll sitout from next hand.");
                        break;
                    // HIDEPANEL is set here, but the reset below replaces it unless the panel was
                    // already SITBACKPANEL or INVITEFRIENDPANEL.
                    case "SIDESHOWACCEPT":
                        {
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"ACCEPTSIDESHOW\n");
                            ActionControl.ControlPNLType = GameActionPanel.HIDEPANEL;
                        }
                        break;
                    case "SIDESHOWREJECT":
                        {
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"DECLINESIDESHOW\n");
                            ActionControl.ControlPNLType = GameActionPanel.HIDEPANEL;
                        }
                        break;

                }
                // SITBACKPANEL and INVITEFRIENDPANEL survive every action. Any other panel becomes
                // SITOUTPANEL when the player is sitting out in a seat above 0, and BACKPANEL
                // otherwise. For example, a seated sitting-out player who accepts a side show ends
                // on SITOUTPANEL.
                if (ActionControl.ControlPNLType != GameActionPanel.SITBACKPANEL && ActionControl.ControlPNLType != GameActionPanel.INVITEFRIENDPANEL)
                {
                    ActionControl.ControlPNLType = ActionControl.IsPlayerSitout && objGameTablesViewModel.MySeatNo > 0 ? GameActionPanel.SITOUTPANEL : GameActionPanel.BACKPANEL;
                }

            }
            catch (Exception e)
            {
                // The action name is logged with the error so a failing command can be told apart
                // from the others.
                ModCommon.TraceLog($"Error ActionControl_OnButtonClickEvent Command = {ActionType} ,Msg={e.Message} ,StackTrace={e.StackTrace} ");
            }
        }

        /// <summary>
        /// Opens the real-time results popup, handing it the current player and watcher lists and
        /// the table id.
        /// </summary>
        private async void OnStatsTapped()
        {
            try
            {
                if (ModCommon.IsGameTableOpen)
                {
                    // IsPageOpen is set before the await, so a second tap during the push does not
                    // push the page again.
                    if (!ObjplayerRealtimeResult.IsPageOpen)
                    {
                        ObjplayerRealtimeResult.IsPageOpen = true;
                        ObjplayerRealtimeResult.objPlayerList = tablePlayerList;
                        ObjplayerRealtimeResult.objWatcherPlayerList = tableWatcherList;
                        ObjplayerRealtimeResult.CurrentTableID = objTable.tableid;
                        await PopupNavigation.Instance.PushAsync(ObjplayerRealtimeResult, true);
                    }
                }
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error OnStatsTapped " + e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Toggles the menu: it hides the menu when IsMenuVisible is true and shows it otherwise.
        /// </summary>
        private void OpenMenuBtnClicked()
        {
            try
            {
                if (objGameTablesViewModel.IsMenuVisible)
                {
                    ShowMenuControl(false);
                }
                else
                {
                    ShowMenuControl(true);
                }
            }
            catch (Exception) { }
        }

        private void OnChipsStore()
        {
        }

        /// <summary>
        /// Opens the hand history only on an open table whose money type is "P". Before awaiting
        /// the history fetch, it fills the popup's tourney, game and table fields.
        /// </summary>
        private async void OnHandHistory()
        {
            try
            {
                if (ModCommon.IsGameTableOpen)
                {
                    if (objGameTablesViewModel.MoneyType == "P")
                    {
                        if (!ObjPlayerHandHistory.IsPageOpen)
                        {
                            // This request goes through the app-wide socket client, not the
                            // table's, and is skipped when that client is null.
                            if (App.objMainUserViewModel.objAsyncSocketClient != null)
                            {
                                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LIKEDHAND\t{0}\n", App.objMainUserViewModel.UserId));
                            }
                            ObjPlayerHandHistory.IsPageOpen = true;
                            ObjPlayerHandHistory.IsTourney = IsTourney;
                            ObjPlayerHandHistory.HandGameId = objGameTablesViewModel.GameID;
                            // Convert.ToInt32 throws on a table id that is not numeric. That is
                            // caught below, which resets IsPageOpen so the history can be asked
                            // for again.
                            ObjPlayerHandHistory.TableID = Convert.ToInt32(objGameTablesViewModel.tableid);
                            // Non-tourney tables pass "0" as the tourney id.
                            ObjPlayerHandHistory.TourneyId = IsTourney ? objGameTablesViewModel.TourneyID : "0";
                            tablePlayerHandList = await GetTeenPattiTableHandHistry();
                            // The newest hands come first because the list is sorted by HandNumber
                            // in descending order.
                            ObjPlayerHandHistory.objHandHistoryList = new ObservableCollection<object>(tablePlayerHandList.OrderByDescending(x => x.HandNumber).ToList());
                            ObjPlayerHandHistory.Blinds = objGameTablesViewModel.Blinds;
                            await PopupNavigation.Instance.PushAsync(ObjPlayerHandHistory, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error OnHandHistory-GetHandData " + e.Message);
                // Resetting the flag on failure lets a later tap try to open the history again.
                ObjPlayerHandHistory.IsPageOpen = false;
            }
        }

        /// <summary>
        /// IsLiked is not used; the web call itself decides whether the hand is saved or removed.
        /// </summary>
        private async void OnLikedHandTaped(int HandNumber, bool IsLiked)
        {
            try
            {
                // The query string carries the user id, hand number, profile picture path, table
                // id and game type, with the tourney id set to "0" outside a tournament.
                var webcall = await WebServiceCall.GetDataFromAPI("getUpdateLikedHand", $"existingId={App.objMainUserViewModel.UserId}&HandNumber={HandNumber}&furl={App.objMainUserViewModel.ProfilePix.MediaFullPath}&likedHand=0&pn={1}&tst=0&tid={objGameTablesViewModel.tableid}&game={(int)ModGameTypes.NLHOLDEM}&tuid={(App.objMainUserViewModel.IsTourney ? objGameTablesViewModel.TourneyID : "0")}");
                var responce = JsonConvert.DeserializeObject<string>(webcall);
                // The response is a JSON string: "1" shows the saved toast and "0" the deleted
                // toast. Any other value shows no message.
                if (responce.ToString() == "1")
                {
                    CustomToast.LongMessageBottom("Saved into collection");
                }
                else if (responce.ToString() == "0")
                {
                    CustomToast.LongMessageBottom("Delete from collection");
                }
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error PlayerHandHistory-SliderOnUpperValueChanged " + e.Message);
            }
        }

        /// <summary>
        /// Sends STARTTABLE and hides the start controls.
        /// </summary>
        private void OnStartTableTapped()
        {
            try
            {
                objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("STARTTABLE\n");
                objGameTablesViewModel.IsStartPlayerVisible = false;
                // The waiting-player info view is hidden when it exists; otherwise the standalone
                // start button is hidden instead.
                if (StartTableWaitingPlayerInfo != null)
                {
                    StartTableWaitingPlayerInfo.IsVisible = false;
                }
                else
                {
                    StartTableButton.IsVisible = false;
                }
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error TableInfo 8" + e.Message + e.StackTrace);
            }
        }
    }
}
