/*
 * Applies one table command, given as a command name plus positional text fields, to the Teen
 * Patti table page. A single switch dispatches on the name, and each case either sets which action
 * panel is shown, stores pot and credit figures, opens or closes popups and tournament panels,
 * moves cards and chips, or sends a reply over the table socket. State carries over between
 * commands: the side-pot dictionaries that POTAMT reads, the shared credit and rebuy data objects,
 * the side-show popup reference that PLAYERHALTOFF closes, and the two tournament timers.
 * STARTTOURNAMENT, LEVELTIME, BREAKTIME and TOURNAMENTFINISHED hand those timers on to one
 * another, so the order in which they arrive decides which tick handler runs.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using System.Threading.Tasks;
using torvivex.Models;
using Plugin.SimpleAudioPlayer;
using torvivex.UtilityClasses;
using System.Net.Sockets;
using Xamarin.Essentials;
using Android.Graphics;
using Rg.Plugins.Popup.Services;
using torvivex.ViewModels.Lobby;
using torvivex.Views.GameTables.SubViews;
using torvivex.Views.Popup;
using DLToolkit.Forms.Controls;
namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage
    {
        #region Common Methods	

        #region Action Methods
        /// <summary>
        /// Handles one command synchronously on the caller's thread and always returns a completed
        /// task. Work posted to the main thread or started with Task.Delay runs later, so awaiting
        /// this method does not wait for it. A case that throws and has no inner catch is logged by
        /// the outer catch with the command name. Assignments that case made before the failing
        /// statement stay in place.
        /// </summary>
        private Task ObjBaseGameTableAllCommandAction_UpdatePlayerControl(CmdEventArgs e)
        {
            
            try
            {
                // Every case reads this local copy, and the delayed continuations below capture
                // it, so later changes to e.objCommandDetails cannot reach them. Field 0 is never
                // read here; each case starts its fields at index 1.
                string[] cmdArray = e.objCommandDetails.ToArray();

                // A name that matches no case falls through with no effect. A command with too few
                // fields throws IndexOutOfRangeException at the first missing index, and that
                // exception goes to the nearest catch.
                switch (e.command)
                {
                    case GameTableComamnds.INVITEALL:
                        // Only a seated player (MySeatNo above 0) at a table whose trimmed
                        // MoneyType is "R" gets the invite panel. Anyone else leaves the current
                        // panel as it is.
                        if (objGameTablesViewModel.MySeatNo > 0)
                        {
                            if (objGameTablesViewModel.MoneyType.Trim() == "R")
                            {
                                ActionControl.ControlPNLType = GameActionPanel.INVITEFRIENDPANEL;
                            }
                        }
                        break;

                    case GameTableComamnds.TABLENOTIFICATION:
                        try 
                        {
                            // 10000 is kept unless a fourth field exists. A command [name, text,
                            // x, "5000"] passes 5000, and [name, text, x] keeps 10000. A
                            // non-numeric fourth field throws FormatException in Convert.ToInt32;
                            // the catch below logs it and no notification is shown.
                            int NotificationDelay = 10000;
                            if (cmdArray.Length>3) //Added delay
                            {
                                NotificationDelay = Convert.ToInt32(cmdArray[3]);
                            }
                            // The notification text is field 1. Field 2 is not read.
                            TableNotifier.ShowNotificationControl(cmdArray[1], NotificationDelay);
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error TABLENOTIFICATION " + ex.Message);
                        }
                        break;

                    case GameTableComamnds.HIDERELOADPANEL:
                        try
                        {
                            // Hides the notifier that TABLENOTIFICATION shows. CLEARBREAK hides it
                            // as well.
                            TableNotifier.HideNotificationControl();
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error HIDERELOADPANEL " + ex.Message);
                        }
                        break;

                    case GameTableComamnds.LOGOUT:
                        // Field 4 carries the seat being logged out, and only our own seat is
                        // acted on. When the sit-back panel is showing it stays up. Otherwise the
                        // panel is hidden and the sit-out flag is cleared.
                        if (Convert.ToInt32(cmdArray[4]) == objGameTablesViewModel.MySeatNo)
                        {
                            if (ActionControl.ControlPNLType != GameActionPanel.SITBACKPANEL)
                            { 
                                ActionControl.ControlPNLType = GameActionPanel.HIDEPANEL;
                                ActionControl.IsPlayerSitout = false;
                            }
                        }
                        break;


                    case GameTableComamnds.SEATAVAILABLE:
                        
                        // The e-mail match ignores case because both sides are upper-cased, and
                        // only field 1 is trimmed. Field 2 is the seat number and is parsed again
                        // at each use.
                        if (App.objMainUserViewModel.UserEmail.ToUpper() == cmdArray[1].Trim().ToUpper())
                        {
                            // The seat is taken only if its player control still reports
                            // AVIALABLETOSEAT. Otherwise the offer is ignored.
                            if (GetPlayerControlForSeat(Convert.ToInt32(cmdArray[2])).PlayerControlState == PlayerState.AVIALABLETOSEAT)
                            {
                                
                                ActionControl.ControlPNLType = GameActionPanel.HIDEPANEL;
                                ActionControl.IsPlayerSitout = false;
                                // MyReserveSeat is stored before the seat click is simulated with
                                // "SEATONTABLE". The credit popup opens only after that call
                                // returns.
                                MyReserveSeat = Convert.ToInt32(cmdArray[2]);
                                PlayerControl_OnSeatHereClicked(Convert.ToInt32(cmdArray[2]), "SEATONTABLE");
                                OnOpenCustomCreditPopup();
                            }
                        }
                        break;

                    case GameTableComamnds.WAITRANK:
                        // Field 1 is the queue position, shown for example as "You are at #3
                        // position.". The wait-list button gets the WaitListCount value held now,
                        // before any reply to the JOINCOUNT request.
                        ActionControl.JoinWaitListText = ($"You are at #{cmdArray[1]} position.");
                        ActionControl.ControlPNLType = GameActionPanel.WAITRANKPANEL;
                        ActionControl.ShowWaitListButtonOnUnjoinPanel(true);
                        CSTActionControl.BtnWaitList.ButtonValue = objGameTablesViewModel.WaitListCount;
                        
                        // Outgoing commands are text lines ending in '\n'. This one carries no
                        // fields.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"JOINCOUNT\n");
                        break;

                    case GameTableComamnds.TABLEFULL:
                        // The e-mail match here is exact and case-sensitive, unlike SEATAVAILABLE.
                        // Field 2 must be "YES" in any case, and the panel changes only when both
                        // conditions hold.
                        if (cmdArray[1].Trim() == App.objMainUserViewModel.UserEmail && cmdArray[2].ToUpper().Trim() == "YES")
                        {
                            ActionControl.ControlPNLType = GameActionPanel.JOINWAITLISTPANEL;
                            ActionControl.ShowWaitListButtonOnJoinPanel(true);
                            CSTActionControl.BtnWaitList.ButtonValue = objGameTablesViewModel.WaitListCount;

                            // The placeholder text is set only for an empty list. With a non-zero
                            // count, JoinWaitListText keeps whatever it held before.
                            if (objGameTablesViewModel.WaitListCount == 0)
                            {
                                ActionControl.JoinWaitListText = ($"There is no player in line");
                            }

                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"JOINCOUNT\n");
                        }
                        break;

                    case GameTableComamnds.NOTTABLEFULL:
                        // Closes only the join-wait-list panel. If any other panel is showing, the
                        // command changes nothing.
                        if (ActionControl.ControlPNLType == GameActionPanel.JOINWAITLISTPANEL)
                        { 
                            if (cmdArray[1].Trim() == App.objMainUserViewModel.UserEmail && cmdArray[2].ToUpper().Trim() == "YES")
                            {
                                ActionControl.ControlPNLType = GameActionPanel.HIDEPANEL;
                            }
                        }
                        break;

                    case GameTableComamnds.WAITINGINFOLBL:
                        // Changes the wait-list text only; the panel type stays as it is.
                        ActionControl.JoinWaitListText = ($"There is no player in line");
                        break;

                    case GameTableComamnds.POSTBIGBLIND:
                        // Field 3 is the amount. Fields 5 and 6 are counters, and either one at 1
                        // or more selects the missed-blind panel. For example, "0" and "2" give
                        // POSTMISSBLINDPANEL, and "0" and "0" give POSTBBBLINDPANEL. No e-mail
                        // check is made in this case.
                        ActionControl.PostBBAmount = Convert.ToDouble(cmdArray[3]);
                        if (Convert.ToInt32(cmdArray[5]) >= 1 || Convert.ToInt32(cmdArray[6]) >= 1)
                        {
                            ActionControl.ControlPNLType = GameActionPanel.POSTMISSBLINDPANEL;
                        }
                        else
                        {
                            ActionControl.ControlPNLType = GameActionPanel.POSTBBBLINDPANEL;
                        }
                        break;

                    case GameTableComamnds.POSTSMALLBLIND:
                        // The dealer chip moves for every receiver, and only once dealer
                        // coordinates have been loaded. Field 4 is the dealer seat. The blind
                        // panel further down opens only for the user named in field 1.
                        if (PlayerDealerCoordinate.Count > 0) { SetDealerChip(Convert.ToInt32(cmdArray[4])); }
                        if (cmdArray[1].Trim() == App.objMainUserViewModel.UserEmail)
                        {
                            ActionControl.PostSBAmount = Convert.ToDouble(cmdArray[3]);
                            // Evaluated left to right with short-circuiting. If field 7 is 1 or
                            // more, fields 6 and 5 are not read. Fields "0", "0", "WB" (5, 6, 7)
                            // still select POSTMISBBLINDPANEL because of the exact "WB" match.
                            if (Convert.ToInt32(cmdArray[7]) >= 1 || Convert.ToInt32(cmdArray[6]) >= 1 || cmdArray[5] == "WB")
                            {
                                ActionControl.ControlPNLType = GameActionPanel.POSTMISBBLINDPANEL;
                            }
                            else
                            {
                                ActionControl.ControlPNLType = GameActionPanel.POSTSBBLINDPANEL;
                            }
                        }
                        break;


                    case GameTableComamnds.SHUFFLECARDS:
                        // Runs after this method has returned, on the main thread. It needs its
                        // own catch because an exception inside the posted action cannot reach the
                        // outer catch.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            try
                            {
                                objGameTablesViewModel.IsStartPlayerVisible = false;
                                // At most one start control is hidden: the waiting-info view if it
                                // exists, otherwise the start button. IsStartPlayerVisible is
                                // cleared in every case.
                                if (StartTableWaitingPlayerInfo != null)
                                {
                                    StartTableWaitingPlayerInfo.IsVisible = false;
                                } 
                                else if (StartTableButton != null)
                                {
                                    StartTableButton.IsVisible = false;
                                }
                                
                                PlayGameTableSound("CARDSHUFF");
                            
                            }
                            catch(Exception ex)
                            {
                                ModCommon.TraceLog("Error SHUFFLECARDS " + ex.Message);
                            }
                        });
                        break;

                    case GameTableComamnds.SPLIPLAYERCHIP:
                        // The counter goes up before any parsing, so it counts the command even
                        // when the fields fail to parse.
                        SplitPotCount++;
                        try
                        {

                            // The key is the integer in field 2 and the value is the float in
                            // field 1. A repeated key overwrites the earlier value. The parse uses
                            // the device's current culture.
                            if (splitPotList.ContainsKey(int.Parse(cmdArray[2])))
                                splitPotList[int.Parse(cmdArray[2])] = float.Parse(cmdArray[1]);
                            else
                                splitPotList.Add(int.Parse(cmdArray[2]), float.Parse(cmdArray[1]));
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error OnSetTableCommandeAction SPLIPLAYERCHIP " + ex.Message + ex.StackTrace);
                        }
                        break;

                    case GameTableComamnds.MOVESIDEPOT:
                        // Field 1 is the pot key and field 2 is an integer value, and a repeated
                        // key overwrites. A non-numeric field throws to the outer catch and no
                        // entry is written.
                        if (moveSidePotArray.ContainsKey(Convert.ToInt32(cmdArray[1])))
                            moveSidePotArray[int.Parse(cmdArray[1])] = Convert.ToInt32(cmdArray[2]);
                        else
                            moveSidePotArray.Add(int.Parse(cmdArray[1]), Convert.ToInt32(cmdArray[2]));
                        break;

                    case GameTableComamnds.SIDEPOT:
                        // Field 1 is the pot index and field 2 the amount, parsed with the current
                        // culture. POTAMT reads index 0 from this dictionary once it holds more
                        // than one key.
                        int potIndex = int.Parse(cmdArray[1]);
                        float potAmount = float.Parse(cmdArray[2]);

                        // A repeated index replaces the amount instead of adding a second entry.
                        if (sidePotArray.ContainsKey(potIndex))
                            sidePotArray[potIndex] = potAmount;
                        else
                            sidePotArray.Add(potIndex, potAmount);
                        break;

                    case GameTableComamnds.CLOSETABLE:
                        // Closing the table is handed to OnCloseTapped; no fields are read.
                        OnCloseTapped();
                        break;

                    case GameTableComamnds.MESSAGECST:
                        // MESSAGECST and MESSAGE behave the same way. Field 1 is toasted only
                        // while a game table is open and the popup-disable setting is off;
                        // otherwise the text is dropped.
                        if (ModCommon.IsGameTableOpen)
                        {
                            if(!SettingsImplementationChanges.IsDisablePopup)
                            CustomToast.ShortMessage(cmdArray[1]);
                        }
                        break;

                    case GameTableComamnds.MESSAGE:
                        if (ModCommon.IsGameTableOpen)
                        {
                            if(!SettingsImplementationChanges.IsDisablePopup)
                            CustomToast.ShortMessage(cmdArray[1]);
                        }
                        break;

                    case GameTableComamnds.MAINCREDIT:
                        // Fields 2, 3 and 4 fill the shared credit data, and field 1 is not read.
                        // No popup opens here. ASK_CREDIT overwrites these same three values from
                        // the view model.
                        ObjCreditData.Min_Limit = Convert.ToDouble(cmdArray[2]);
                        ObjCreditData.Max_Limit = Convert.ToDouble(cmdArray[3]);
                        ObjCreditData.Credit = Convert.ToDouble(cmdArray[4]);
                        break;

                    case GameTableComamnds.SIDESHOWREQUEST:
                        // The panel switch and the caption are set together. The caption is "Side
                        // Show By " followed by field 1 exactly as received.
                        ActionControl.ControlPNLType = GameActionPanel.SIDESHOWASKPANEL;
                        ActionControl.SideShowText = "Side Show By " + cmdArray[1];
                        break;

                    case GameTableComamnds.HIDEPANEL:
                        ActionControl.ControlPNLType = GameActionPanel.HIDEPANEL;
                        break;

                    case GameTableComamnds.PLAYERHALTOFF:
                        try
                        {
                            // Only a side-show popup that this page opened and still references is
                            // closed. The reference is cleared so a second PLAYERHALTOFF does not
                            // pop again. The panel is hidden in either case. A synchronous
                            // exception is discarded without logging.
                            if (objsideshowpanel != null)
                            {
                                // PopAsync removes the topmost popup and is not awaited, so the
                                // code below runs before the pop has finished.
                                PopupNavigation.Instance.PopAsync();
                                objsideshowpanel = null;
                            }
                            ActionControl.ControlPNLType = GameActionPanel.HIDEPANEL;

                        }
                        catch (Exception)
                        { }
                        break;

                    case GameTableComamnds.SIDESHOWRESULT:
                        try
                        {
                            // Objsideshowmodel is reused for every result, so each field is
                            // overwritten in place. Fields 4 to 7 follow the same layout for the
                            // second player and the winner.
                            Objsideshowmodel.Player1Name = cmdArray[1];
                            // Each hand arrives as three card ids separated by '&'. Only the text
                            // before the first '#' is used as the hand strength. A parse error is
                            // logged, and then no popup is shown.
                            Objsideshowmodel.Player1HS = cmdArray[3].Split('#')[0];
                            // For example, a field 2 of "5&18&44" gives GetDeckCard(5),
                            // GetDeckCard(18) and GetDeckCard(44).
                            Objsideshowmodel.Player1Card1 = ModCommon.GetDeckCard(Convert.ToInt32(cmdArray[2].Split('&')[0]));
                            Objsideshowmodel.Player1Card2 = ModCommon.GetDeckCard(Convert.ToInt32(cmdArray[2].Split('&')[1]));
                            Objsideshowmodel.Player1Card3 = ModCommon.GetDeckCard(Convert.ToInt32(cmdArray[2].Split('&')[2]));

                            Objsideshowmodel.Player2Name = cmdArray[4];
                            Objsideshowmodel.Player2HS = cmdArray[6].Split('#')[0];
                            Objsideshowmodel.Player2Card1 = ModCommon.GetDeckCard(Convert.ToInt32(cmdArray[5].Split('&')[0]));
                            Objsideshowmodel.Player2Card2 = ModCommon.GetDeckCard(Convert.ToInt32(cmdArray[5].Split('&')[1]));
                            Objsideshowmodel.Player2Card3 = ModCommon.GetDeckCard(Convert.ToInt32(cmdArray[5].Split('&')[2]));

                            Objsideshowmodel.SideShowWinner = cmdArray[7];

                            // A new popup is built for each result and its reference is kept, so
                            // PLAYERHALTOFF can close it. PushAsync is not awaited.
                            objsideshowpanel = new TeenPattiSideShowPopup(Objsideshowmodel);
                            PopupNavigation.Instance.PushAsync(objsideshowpanel);
                        }
                        catch (Exception ex)
                        { ModCommon.TraceLog("Error SIDESHOWRESULT " + ex.Message); }
                        break;

                    case GameTableComamnds.ASK_CREDIT:
                        // No command field is read here. The limits come from the table's view
                        // model and the credit from the user's balance, and IsManually is set to
                        // false to mark the popup as opened by the command.
                        CreditPopupManually = false;
                        ObjCreditData.Min_Limit = Convert.ToDouble(objGameTablesViewModel.MinLimit);
                        ObjCreditData.Max_Limit = Convert.ToDouble(objGameTablesViewModel.MaxLimit);
                        // A MoneyType of exactly "R" takes PlayerChip; any other value takes
                        // PlayerPlayChip.
                        ObjCreditData.Credit = objGameTablesViewModel.MoneyType == "R" ? App.objMainUserViewModel.PlayerChip : App.objMainUserViewModel.PlayerPlayChip;
                        ObjCreditData.IsManually = CreditPopupManually;
                        // Reads the player component at our own seat, so this expects the user to
                        // be seated when the command arrives.
                        ObjCreditData.TableCredit = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit;
                        ObjCreditData.SeatNo = objGameTablesViewModel.MySeatNo;
                        ObjCreditData.BigBlind = objGameTablesViewModel.BigBlind;
                        OpenCreditPopup(ObjCreditData, false, 10);
                        break;

                    case GameTableComamnds.DEALERBTN:
                        // Field 1 is the dealer seat. The chip moves only once dealer coordinates
                        // are loaded, while the variant check below runs either way.
                        if (PlayerDealerCoordinate.Count > 0) { SetDealerChip(Convert.ToInt32(cmdArray[1])); }
                        // At a Dealer Choice table the dealer picks the hand's variant.
                        if (Convert.ToInt32(cmdArray[1]) == objGameTablesViewModel.MySeatNo && Convert.ToString(objTable.GameVariant) == "Dealer Choice")
                        {
                            // The variant selector is pushed with animation and not awaited. The
                            // match requires GameVariant's text to be exactly "Dealer Choice".
                            PopupNavigation.Instance.PushAsync(SelectGameVarint, true);
                        }
                        break;

                    case GameTableComamnds.STARTTABLE:
                        // Sent to the table's host while the table waits to start.
                        objGameTablesViewModel.IsStartPlayerVisible = true;
                        // SHUFFLECARDS reverses both of these settings when the next hand's
                        // shuffle arrives.
                        StartTableButton.IsVisible = true;
                        break;

                    case GameTableComamnds.EMOJI:
                        // When the emoticon-disable setting is on, the whole command is skipped,
                        // including its animation.
                        if(!SettingsImplementationChanges.DisableEmoticons)
                        {
                            // When field 2 equals field 4 (3 and 3, say), the player control of
                            // that seat receives the full field array. Otherwise (3 and 5)
                            // PlayOtherPlayerEmoji handles it under its own catch. If
                            // objBaseGameTable is null, the equal case does nothing.
                            if (Convert.ToInt32(cmdArray[2]) == Convert.ToInt32(cmdArray[4]))
                            {
                                objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(cmdArray[2]), "EMOJI", cmdArray);
                            }
                            else
                            {
                                try
                                {
                                    PlayOtherPlayerEmoji(cmdArray);
                                }
                                catch (Exception ex)
                                {
                                    ModCommon.TraceLog("Error CMD EMOJI " + ex.Message + ex.StackTrace);
                                }
                            }
                        }
                        break;

                    case GameTableComamnds.CLEARTABLE:
                        // Both clear actions run in this order, and neither reads any fields.
                        OnClearTableAction();
                        OnSetClearTableAction();
                        break;
                    case "StopRec":
                        // Replies with a SOUNDCHAT line made of field 1 and the fixed text
                        // "Sampleuser", separated by tabs and ending in a newline.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"SOUNDCHAT\t{cmdArray[1]}\tSampleuser\n");
                        break;


                    case GameTableComamnds.TABLEINFOWATCHER:
                        // The list is emptied first, so it holds only this command's rows. The
                        // loop skips field 0 and the last field. With 5 fields it reads fields 1
                        // to 3.
                        tableWatcherList.Clear();
                        for (int i = 1; i < cmdArray.Count() - 1; i++)
                        {
                            // Only the part of each row before the first '~' is used, and it is
                            // split on '|' into a name and an image URL. A row without '|' throws
                            // at embeddata[1], and the list keeps the rows added before that one.
                            string[] strRow = cmdArray[i].Split('~');
                            string[] embeddata = strRow[0].Split('|');
                            if (strRow != null && strRow.Count() > 0)
                            {
                                tableWatcherList.Add(new TableResult()
                                {
                                    PlayerName = embeddata[0],
                                    BuyIn = 0,
                                    Winnings = 0,
                                    PlayerImageURL = embeddata[1]
                                });
                            }
                        }
                        break;

                    case GameTableComamnds.TABLEINFOPLAYER:
                        // The list is rebuilt with the same loop bounds as the watcher list, so
                        // the first and last fields are never rows.
                        tablePlayerList.Clear();
                        for (int i = 1; i < cmdArray.Count() - 1; i++)
                        {
                            // A row has the form name~buy-in~winnings. For example, "P~100~-20"
                            // gives BuyIn 100 and Winnings -20. A missing part or a non-numeric
                            // part throws, leaving the earlier rows in the list.
                            string[] strRow = cmdArray[i].Split('~');
                            if (strRow != null && strRow.Count() > 0)
                            {

                                tablePlayerList.Add(new TableResult()
                                {
                                    PlayerName = strRow[0],
                                    BuyIn = Convert.ToDouble(strRow[1]),
                                    Winnings = Convert.ToDouble(strRow[2])
                                });
                            }
                        }
                        break;

                    case GameTableComamnds.THISHAND:
                        // The view model takes an int and the hand record takes a long. A hand
                        // number above the int range throws here, before the record is updated.
                        // The record is updated only while one exists.
                        objGameTablesViewModel.HandNumber = Convert.ToInt32(cmdArray[1]);
                        if (CurrentHandDeatials != null)
                        {
                            CurrentHandDeatials.HandNumber = Convert.ToInt64(cmdArray[1]);
                        }
                        break;

                    case GameTableComamnds.RAKE:
                        // Field 1 is stored as the current hand's rake, and nothing else changes.
                        currentHandRake = Convert.ToDouble(cmdArray[1]);
                        break;

                    case GameTableComamnds.POTCHIP:
                        // Sets only the stored main pot. The displayed pot value and the pot chip
                        // are left untouched.
                        ObjMainPot = Convert.ToDouble(cmdArray[1]);
                        break;

                    case GameTableComamnds.POTAMT:
                        // When field 5 is below 1, the displayed pot is field 1 minus field 3. For
                        // example, 500 and 50 show 450. In this branch the pot chip's value is not
                        // changed.
                        if (Convert.ToInt32(cmdArray[5]) < 1)
                        {
                            objGameTablesViewModel.PotValue = (float)(Convert.ToDouble(cmdArray[1]) - Convert.ToDouble(cmdArray[3]));
                            // Once more than one side pot has been stored, the main pot is taken
                            // from side pot 0. If key 0 was never sent, the lookup throws
                            // KeyNotFoundException to the outer catch.
                            if (sidePotArray.Keys.Count > 1)
                            {
                                ObjMainPot = sidePotArray[0];
                            }
                            else
                            {
                                ObjMainPot = Convert.ToDouble(cmdArray[1]) - Convert.ToDouble(cmdArray[3]);
                            }
                        }
                        else
                        {
                            // When field 5 is 1 or more, field 1 is used whole for both the
                            // displayed pot and the pot chip.
                            objGameTablesViewModel.PotValue = (float)Convert.ToDouble(cmdArray[1]);
                            MainPot.PlayerChipValue = (float)Convert.ToDouble(cmdArray[1]);

                            if (sidePotArray.Keys.Count > 1)
                            {
                                ObjMainPot = sidePotArray[0];
                            }
                            else
                            {
                                ObjMainPot = Convert.ToDouble(cmdArray[1]);
                            }
                        }
                        break;

                    case GameTableComamnds.WINNER:
                        // The finished hand is added to the history only for a seated player who
                        // is not sitting out, or at any tournament table. The record must also
                        // exist and have a first card.
                        if ((objGameTablesViewModel.MySeatNo > 0 && ActionControl.IsPlayerSitout == false) || IsTourney == true)
                        {
                            if (CurrentHandDeatials != null && CurrentHandDeatials.MyCard1 != null)
                            {
                                // The reference is cleared after it is added, so a second WINNER
                                // for the same hand cannot add it again.
                                tablePlayerHandList.Add(CurrentHandDeatials);
                                CurrentHandDeatials = null;
                            }
                        }

                        // The order is: hide the player controls, hide the action buttons, gather
                        // the chips into the pot, then after 100 ms move the pot to the winning
                        // seat in field 3.
                        objBaseGameTableAction?.NotifyPlayerControl(0, "HIDECONTROL","");

                        HideActionControlButtons();

                        CollectAllChipsToPot();
                        // The continuation is not posted to the main thread here, and an exception
                        // in it does not reach the outer catch.
                        Task.Delay(100).ContinueWith(v =>
                        {
                            MovePotToWinner(Convert.ToInt32(cmdArray[3]));
                        });
                        break;

                    case GameTableComamnds.TIPTODEALER:
                        Device.BeginInvokeOnMainThread(() =>
                        {
                          try
                            {
                                // Field 1 is the tipping seat, and the tip image starts at that
                                // seat's chip position. Field 2 is the amount and field 3 the
                                // image.
                                PlayerChipCoOrdinates tippingCoOrdinates = GetChipLocation(Convert.ToInt32(cmdArray[1]));
                                ImageFreeTip.TranslationX = tippingCoOrdinates.X;
                                ImageFreeTip.TranslationY = tippingCoOrdinates.Y;
                                objGameTablesViewModel.TipAmount = cmdArray[2];
                                objGameTablesViewModel.TipImage = cmdArray[3];

                                // A one-frame animation with a rate and length of 1 ms, used only
                                // to set IsVisible through the animation system.
                                ImageFreeTip.Animate("lblFreeTipvisble", new Animation((v) =>
                                {

                                    ImageFreeTip.IsVisible = true;
                                }, 0, 1), 1, 1);

                                // Over 1000 ms at a 16 ms rate, each frame calls TranslateTo
                                // toward a point 270 units above the dealer icon, each call
                                // lasting 250 ms.
                                var MoveFreeTipTextAnimation = new Animation();
                                MoveFreeTipTextAnimation.Add(0, 1, new Animation((v) =>
                                {
                                    ImageFreeTip.TranslateTo(IconLobbyDealer.TranslationX, (IconLobbyDealer.TranslationY - 270), 250);
                                }, 0, 1));
                                MoveFreeTipTextAnimation.Commit(ImageFreeTip, "MoveFreeTipsAmnt", 16, 1000, Easing.Linear);

                                // OnCompleteTipAnimation runs 2000 ms after this point, outside
                                // this try/catch and without being posted to the main thread here.
                                Task.Delay(2000).ContinueWith(v =>
                                {
                                    OnCompleteTipAnimation();
                                });
                            }
                            catch(Exception ex)
                            {
                                ModCommon.TraceLog("Error TIPTODEALER  " + ex.Message + ex.StackTrace);
                            }
                        });
                        break;
                    
                    case "IS_BACK":
                    case GameTableComamnds.BACK1:
                        // IS_BACK and BACK1 share this code. IS_BACK first sends a "CALLOUT" with
                        // "INPLAY" to the seat in field 1, and then both mark that seat as back.
                        if (e.command == "IS_BACK")
                        {
                            objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(cmdArray[1]), "CALLOUT", "INPLAY");
                        }
                        // The player-back notice goes out for any seat. Only our own seat also
                        // switches the local panel state through ONBackStateChanged(false).
                        objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(cmdArray[1]), "PLAYERBACK", "true");

                        if (objGameTablesViewModel.MySeatNo == Convert.ToInt32(cmdArray[1]))
                        {
                            ONBackStateChanged(false);
                        }
                        // isStandup is cleared whichever seat came back.
                        objGameTablesViewModel.isStandup = false;
                        break;


                    case "IS_SITOUT":
                        // The reverse of BACK1. Every seat is marked not back, and
                        // ONBackStateChanged(true) runs only when the user is seated and field 1
                        // is their seat. isStandup is left unchanged.
                        objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(cmdArray[1]), "PLAYERBACK", "false");

                        if (objGameTablesViewModel.MySeatNo > 0)
                        {
                            if (objGameTablesViewModel.MySeatNo == Convert.ToInt32(cmdArray[1]))
                            {
                                ONBackStateChanged(true);
                            }
                        }
                        break;

                    case GameTableComamnds.REBUYTHRESHOLDDONE:
                        if (ModCommon.IsGameTableOpen)
                        {
                            if(!SettingsImplementationChanges.IsDisablePopup)
                            CustomToast.LongMessage("Rebuy will be done in next hand.");
                        }
                        break;

                    case GameTableComamnds.REBUYPERIODEXPIRED:
                        if (ModCommon.IsGameTableOpen)
                        {
                            if(!SettingsImplementationChanges.IsDisablePopup)
                            CustomToast.LongMessage("Rebuy period is over.");
                        }
                        break;

                    case "ADDONCHIPS":

                        try
                        {
                            // The same rebuy data object and panel serve add-on and rebuy, and
                            // HeaderText tells them apart. Field 1 is the amount, field 2 the
                            // chips and field 3 the total time.
                            ObjTournamentRebuyData.HeaderText = "Add on";
                            ObjTournamentRebuyData.AddOnChips = cmdArray[2];
                            ObjTournamentRebuyData.AddOnAmount = cmdArray[1];
                            ObjTournamentRebuyData.TotalTime = cmdArray[3];
                            // The data is loaded before the panel is made visible, so the panel
                            // opens already showing these values.
                            TourneyAddOnRebuy.LoadTourneyAddonRebuyInfo(ObjTournamentRebuyData);
                            TourneyAddOnRebuy.Animate("SHOWADDONPANEL", new Animation((v) =>
                            {
                                TourneyAddOnRebuy.IsVisible = true;
                            }, 0, 1), 1, 1, Easing.Linear);

                            //hide level time and blinds
                            try
                            {
                                objGameTablesViewModel.LevelTime = "Wait for ADDON time to finish.";
                                // The level timer is stopped but not disposed. A later LEVELTIME
                                // starts the same timer again. The inner catch keeps a timer
                                // failure from hiding the panel that was just shown.
                                if (levelChangeTimer != null)
                                {
                                    levelChangeTimer.Stop();
                                }
                            }
                            catch (Exception ex) { ModCommon.TraceLog("Error ADDONCHIPS[INNER] : " + ex.Message + ex.StackTrace); }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error ADDONCHIPS : " + ex.Message + ex.StackTrace);
                        }
                        break;

                    case GameTableComamnds.ACTIVATEREBUY:
                        // These two commands only switch the rebuy threshold in the player menu,
                        // on for ACTIVATEREBUY and off for DEACTIVATEREBUY.
                        PlayerMenuControl.IsActiveThreshold(true);
                        break;

                    case GameTableComamnds.DEACTIVATEREBUY:
                        PlayerMenuControl.IsActiveThreshold(false);
                        break;

                    case GameTableComamnds.REBUYCOUNT:
                        // For example, fields "2" and "3" give "2/3". REBUYBREAK copies this
                        // string into TotalRebuys, so the count shown there is the last REBUYCOUNT
                        // received.
                        objGameTablesViewModel.RebuyCount = $"{cmdArray[1]}/{cmdArray[2]}";
                        break;

                    case GameTableComamnds.REBUYBREAK:

                        try
                        {
                            // Field 3 is the chips to add, fields 4 and 5 are joined into the cost
                            // as for example "100 + 10", and field 6 is the total time. The
                            // eligible balance always comes from the real-chip balance.
                            ObjTournamentRebuyData.HeaderText = "Rebuy";
                            ObjTournamentRebuyData.TotalTime = cmdArray[6];
                            ObjTournamentRebuyData.EligibleBalance = App.objMainUserViewModel.PlayerChip.ToString();
                            ObjTournamentRebuyData.RubuyCost = cmdArray[4] + " + " + cmdArray[5];
                            ObjTournamentRebuyData.ChipsToAdded = cmdArray[3];
                            ObjTournamentRebuyData.TotalRebuys = objGameTablesViewModel.RebuyCount;
                            TourneyAddOnRebuy.LoadTourneyAddonRebuyInfo(ObjTournamentRebuyData);
                            TourneyAddOnRebuy.Animate("SHOWREBUYPANEL", new Animation((v) =>
                            {
                                TourneyAddOnRebuy.IsVisible = true;
                            }, 0, 1), 1, 1, Easing.Linear);

                            //hide level time and blinds
                            try
                            {
                                objGameTablesViewModel.LevelTime = "Wait for REBUY time to finish.";
                                if (levelChangeTimer != null)
                                {
                                    levelChangeTimer.Stop();
                                }
                            }
                            catch (Exception ex) { ModCommon.TraceLog(string.Format("Error-REBUYBREAK", ex.Message)); }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error REBUYBREAK : " + ex.Message + ex.StackTrace);
                        }

                        break;

                    case GameTableComamnds.REBUYPOPUP:

                        // REBUYPOPUP and REBUYFAILED toast field 1 under the same open-table and
                        // popup-disable checks as MESSAGE.
                        if (ModCommon.IsGameTableOpen)
                        {
                            if(!SettingsImplementationChanges.IsDisablePopup)
                            CustomToast.ShortMessage(cmdArray[1]);
                        }
                        break;

                    case GameTableComamnds.REBUYFAILED:

                        if (ModCommon.IsGameTableOpen)
                        {
                            if(!SettingsImplementationChanges.IsDisablePopup)
                            CustomToast.ShortMessage(cmdArray[1]);
                        }
                        break;

                    case GameTableComamnds.NEWTABLEID:
                        // Only a change of table id sets the cards' table id and sends
                        // CHANGETABLEID with the old and new composite ids. For example, tourney
                        // "T7" moving from "3" to "5" sends ["T7-3", "T7-5"].
                        if (objGameTablesViewModel.tableid != cmdArray[1])
                        {
                            ObjPlayerCards.TableID = objGameTablesViewModel.TourneyID + "-" + cmdArray[1];
                            string[] Changetablerequestdata = { objGameTablesViewModel.TourneyID + "-" + objGameTablesViewModel.tableid, objGameTablesViewModel.TourneyID + "-" + cmdArray[1] };
                            MessagingCenter.Send<App, string[]>((App)Application.Current, "CHANGETABLEID", Changetablerequestdata);
                        }
                        // Stored even when unchanged, so the code below always uses field 1.
                        objGameTablesViewModel.tableid = cmdArray[1];

                        // The table name shows only the tourney name, not the table id.
                        objGameTablesViewModel.TableNameId = string.Format("{0}", objGameTablesViewModel.TourneyName);
                        // The referrer id is the plain table id at a cash table. At a tournament
                        // table it is "tourneyId-tableId", the same form used for the cards above.
                        if (IsTourney == false)
                        {
                            RefererID = objGameTablesViewModel.tableid;
                        }
                        else
                        {
                            RefererID = objGameTablesViewModel.TourneyID + "-" + objGameTablesViewModel.tableid;
                        }
                        break;

                    case GameTableComamnds.LEVEL:
                        // For example, fields 10, 20 and 5 show "10 / 20 (5)".
                        objGameTablesViewModel.Blinds = cmdArray[1] + " / " + cmdArray[2] + " (" + cmdArray[3] + ")";
                        break;

                    case GameTableComamnds.TOURNAMENTFINISHED:
                        try
                        {
                            // The winner's name comes from field 1. A missing field is logged and
                            // the rest of the shutdown still runs.
                            objGameTablesViewModel.TourenyWinnerName = cmdArray[1];
                        }
                        catch (Exception ex) { ModCommon.TraceLog(string.Format("Error-TOURNAMENTFINISHED", ex.Message)); }
                        // Both timers are stopped, disposed and nulled. A later STARTTOURNAMENT or
                        // LEVELTIME then builds a fresh timer instead of reusing a disposed one.
                        if (TournamentStartTimer != null)
                        {
                            TournamentStartTimer.Stop();
                            TournamentStartTimer.Dispose();
                            TournamentStartTimer = null;
                        }
        

                        if (levelChangeTimer != null)
                        {
                            levelChangeTimer.Stop();
                            levelChangeTimer.Dispose();
                            levelChangeTimer = null;

                        }
                        // The level text is set before the close call, and
                        // CloseTableAfterTourneyFinishAsync is not awaited.
                        objGameTablesViewModel.LevelTime = "Tournament finished";
                        CloseTableAfterTourneyFinishAsync();
                        break;

                    case GameTableComamnds.STARTTOURNAMENT:
                        levelChangeCounter = 55;
                        if (TournamentStartTimer == null)
                        {
                            TournamentStartTimer = new System.Timers.Timer(1000);
                            // Subscribed only when the timer is made; a repeated STARTTOURNAMENT
                            // reuses the timer and its one OnTourneyStart. levelChangeCounter
                            // starts at 55.
                            TournamentStartTimer.Elapsed += OnTourneyStart;
                        }
                        // A System.Timers.Timer with no synchronizing object raises Elapsed on a
                        // thread-pool thread, so OnTourneyStart runs off the main thread once a
                        // second.
                        TournamentStartTimer.Start();

                        break;


                    case GameTableComamnds.LEVELTIME:
                        // Once level times arrive, the start countdown is torn down and its text
                        // cleared. The level timer, made here or by a BREAKTIME, ends the break's
                        // OnTourneyBreak and carries OnLevelTimerTick once, so it fires once per tick.
                        if (TournamentStartTimer != null)
                        {
                            TournamentStartTimer.Stop();
                            TournamentStartTimer.Dispose();
                            TournamentStartTimer = null;
                            objGameTablesViewModel.LevelTime = "";
                        }

                        // Field 1 is both the displayed level time and the counter the tick
                        // handler starts from. int.Parse throws on a non-numeric value, and the
                        // start countdown has already been removed by then.
                        objGameTablesViewModel.RunningLevelTime = cmdArray[1];
                        levelChangeCounter = int.Parse(cmdArray[1]);
                        if (levelChangeTimer == null)
                        {
                            // The timer is reused across levels and breaks, and it is only made if
                            // none exists yet. TOURNAMENTFINISHED is the case that clears it.
                            levelChangeTimer = new System.Timers.Timer(1000);
                        }
                        levelChangeTimer.Elapsed -= OnTourneyBreak;
                        levelChangeTimer.Elapsed -= OnLevelTimerTick;
                        levelChangeTimer.Elapsed += OnLevelTimerTick;

                        if (levelChangeTimer != null)
                        {
                            // Start re-enables a timer that ADDONCHIPS, REBUYBREAK or BREAKTIME
                            // had stopped.
                            levelChangeTimer.Start();
                        }

                        break;

                    case GameTableComamnds.VIEWCHIPS:
                        // Only gathers the chips into the pot; no pot values change.
                        CollectAllChipsToPot();
                        break;

                    case GameTableComamnds.MOVEANTE:
                        // Field 1 sets the displayed pot, the pot chip and the stored main pot,
                        // all before the chips are gathered into the pot.
                        objGameTablesViewModel.PotValue = (float)Convert.ToDouble(cmdArray[1]);
                        MainPot.PlayerChipValue = (float)Convert.ToDouble(cmdArray[1]);
                        ObjMainPot = Convert.ToDouble(cmdArray[1]);
                        CollectAllChipsToPot();
                        break;

                    case GameTableComamnds.BREAKTIME:
                        if (levelChangeTimer != null)
                        {
                            levelChangeTimer.Stop();
                        }

                        // The break length in field 1 goes into tourneyCounter, not into
                        // levelChangeCounter. The level countdown value is therefore kept while
                        // the break runs.
                        tourneyCounter = Convert.ToInt32(cmdArray[1]);
                        if (levelChangeTimer == null)
                        {
                            levelChangeTimer = new System.Timers.Timer(1000);
                        }

                        // The same timer counts the break instead of the level: OnLevelTimerTick is
                        // taken off until the next LEVELTIME, and OnTourneyBreak is attached once.
                        levelChangeTimer.Elapsed -= OnLevelTimerTick;
                        levelChangeTimer.Elapsed -= OnTourneyBreak;
                        levelChangeTimer.Elapsed += OnTourneyBreak;
                        // The timer is stopped above, before the handlers are swapped, so no tick
                        // runs during the swap. It restarts here with OnTourneyBreak attached.
                        if (levelChangeTimer != null)
                        {
                            levelChangeTimer.Start();
                        }

                        break;

                    case GameTableComamnds.GEOLOGOUT:
                        // This fixed toast ignores the popup-disable setting and depends only on a
                        // game table being open.
                        if (ModCommon.IsGameTableOpen)
                        {
                            CustomToast.ShortMessage("Players in close proximity cannot play at the same table");
                        }
                        break;


                    case GameTableComamnds.VISIBLEICM:
                        // VISIBLEICM only enables the deal option in the slide-up control.
                        slideUp.EnableDealOption(); break;
                    case GameTableComamnds.ICMAGREEDCOUNT:
                        // The full field list goes to the slide-up control, and field 1 becomes
                        // the ready-to-deal value.
                        slideUp.SetDealCount(e.objCommandDetails);
                        TourneyDealView.ReadyToDeal = e.objCommandDetails[1]; break;
                    case GameTableComamnds.FINALDEAL:
                        // Field 2 is passed as text, and fields 1 and 3 as integers. A parse
                        // failure goes to the outer catch before the panel is shown.
                        TourneyDealView.LoadTourneyDealInfo(e.objCommandDetails[2], Convert.ToInt32(e.objCommandDetails[1]), Convert.ToInt32(e.objCommandDetails[3]));
                        TourneyDealView.Animate("SHOWDEALPANEL", new Animation((v) =>
                        {
                            TourneyDealView.IsVisible = true;
                        }, 0, 1), 1, 1, Easing.Linear); break;

                    case GameTableComamnds.TOURNAMENTPAYOUT:

                        try
                        {
                            // Fields 2 and 3, with field 3 trimmed, are shown with the tourney
                            // name. The message is added before the panel becomes visible.
                            ObjTourneyWinnerPanel.AddMessage(objGameTablesViewModel.TourneyName, e.objCommandDetails[2], e.objCommandDetails[3].Trim());

                            ObjTourneyWinnerPanel.Animate("SHOWWINPANEL", new Animation((v) =>
                            {
                                ObjTourneyWinnerPanel.IsVisible = true;
                            }, 0, 1), 1, 1, Easing.Linear);
                        }

                        catch (Exception) { ModCommon.TraceLog("Error TOURNAMENTPAYOUT : " + e.objCommandDetails[1] + e.objCommandDetails[2] + e.objCommandDetails[3]); }

                        break;


                    case GameTableComamnds.CLEARBREAK:
                        try
                        {
                            // Each close has its own try, so a failure in one still lets the later
                            // ones run. The three cover the notifier, the add-on/rebuy panel and
                            // the deal panel.
                            TableNotifier.HideNotificationControl();
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error CLEARBREAK - Hide TableNotifier " + ex.Message);
                        }


                        // Closes the panel that ADDONCHIPS or REBUYBREAK opened.
                        try
                        {
                            TourneyAddOnRebuy.ClosePopup();
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error CLEARBREAK - Hide TourneyAddOnRebuy " + ex.Message);
                        }

                        try
                        {
                            TourneyDealView.ClosePopup();
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error CLEARBREAK - Hide TourneyDealView " + ex.Message);
                        }
                        break;

                    case GameTableComamnds.JOKERCARD:
                        try
                        {
                            // The base card size is divided by App.DSF and scaled by
                            // App.DisplayScaleX. For example, DSF 2 and scale 1.5 give a width of
                            // 78.03 × 1.5 = 117.045 and a height of 109.395 × 1.5 = 164.0925.
                            // These sizes are shared fields that JHANDUCARDS and FLIPPERCARDS
                            // overwrite.
                            initialWidth = 156.06 / App.DSF;
                            initialHeight = 218.79 / App.DSF;
                            newWidth = initialWidth * App.DisplayScaleX;
                            // scaleFactor works out to App.DisplayScaleX, so the height scales
                            // with the width and the card keeps its proportions.
                            scaleFactor = newWidth / initialWidth;
                            newHeight = initialHeight * scaleFactor;
                            OffsetWidth = newWidth + App.ConvertHeightPixelsToDp(20);
                            JokerCard.DefaultWidth = newWidth;
                            JokerCard.DefaultHeight = newHeight;
                            JokerCard.DefaultX = 0;
                            JokerCard.DefaultY = App.ConvertHeightPixelsToDp(160);
                            // "SETFACECARDPOS" is applied only after the defaults are set, so the
                            // card takes the new size and position.
                            JokerCard.SetCardValue("SETFACECARDPOS");
                            // When fields 2 and 3 are both -1, set type "JK" is chosen; any other
                            // pair gives "JKUD". Either way the card value is the same.
                            if (Convert.ToInt32(cmdArray[2]) == -1 && Convert.ToInt32(cmdArray[3]) == -1)
                            {
                                // Field 1 modulo 13. For example, 27 gives 1 and 13 gives 0.
                                int CardID = Convert.ToInt32(cmdArray[1]) % 13;
                                JokerCard.TableCardsSetType = "JK";
                                JokerCard.SetCardValue(Convert.ToString(CardID));
                            }
                            else
                            {
                                int CardID = Convert.ToInt32(cmdArray[1]) % 13;
                                JokerCard.TableCardsSetType = "JKUD";
                                JokerCard.SetCardValue(Convert.ToString(CardID));
                            }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error OnSetJokerCard CMD = " + e.command + ex.Message + ex.StackTrace);
                        }
                        break;

                    case GameTableComamnds.JHANDUCARDS:
                        try
                        {
                            // Uses the same sizing as JOKERCARD. The three cards are placed at
                            // -OffsetWidth, 0 and +OffsetWidth at the same height, then all turned
                            // face down.
                            initialWidth = 156.06 / App.DSF;
                            initialHeight = 218.79 / App.DSF;
                            newWidth = initialWidth * App.DisplayScaleX;
                            scaleFactor = newWidth / initialWidth;
                            newHeight = initialHeight * scaleFactor;
                            OffsetWidth = newWidth + App.ConvertHeightPixelsToDp(20);



                            JhanduCard1.DefaultWidth = newWidth;
                            JhanduCard1.DefaultHeight = newHeight;
                            JhanduCard1.DefaultX = OffsetWidth * -1;
                            JhanduCard1.DefaultY = App.ConvertHeightPixelsToDp(160);
                            JhanduCard1.SetCardValue("SETFACECARDPOS");

                            JhanduCard2.DefaultWidth = newWidth;
                            JhanduCard2.DefaultHeight = newHeight;
                            JhanduCard2.DefaultX = 0;
                            JhanduCard2.DefaultY = App.ConvertHeightPixelsToDp(160);
                            JhanduCard2.SetCardValue("SETFACECARDPOS");

                            JhanduCard3.DefaultWidth = newWidth;
                            JhanduCard3.DefaultHeight = newHeight;
                            JhanduCard3.DefaultX = OffsetWidth;
                            JhanduCard3.DefaultY = App.ConvertHeightPixelsToDp(160);
                            JhanduCard3.SetCardValue("SETFACECARDPOS");

                            // The backs are set only after all three positions are applied, so
                            // each card turns face down where it now sits.
                            JhanduCard1.SetCardValue(GameCardValues.SETTEENPATTIBACKCARD);
                            JhanduCard2.SetCardValue(GameCardValues.SETTEENPATTIBACKCARD);
                            JhanduCard3.SetCardValue(GameCardValues.SETTEENPATTIBACKCARD);
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error OnSetJhanduCard CMD = " + e.command + ex.Message + ex.StackTrace);
                        }
                        break;

                    case GameTableComamnds.SHOWJHANDU:
                        // Field 1 selects card 1, 2 or 3, and any other value reveals nothing.
                        // Only card 1 calls SetJhanduSeenbtn.
                        if (Convert.ToInt32(cmdArray[1]) == 1)
                        {
                            SetJhanduSeenbtn();
                            // Running animations are cancelled first. The card then starts at
                            // RotationY 190 and turns to 0 over 800 ms.
                            JhanduCard1.CancelAnimations();
                            // The face value from field 2 is set 400 ms in, about halfway through
                            // the turn. This continuation is not posted to the main thread here.
                            Task.Delay(400).ContinueWith(t => JhanduCard1.SetCardValue(cmdArray[2]));
                            JhanduCard1.RotationY = 190;
                            JhanduCard1.RotateYTo(0, 800, Easing.Linear);
                        }

                        if (Convert.ToInt32(cmdArray[1]) == 2)
                        {
                            JhanduCard2.CancelAnimations();
                            Task.Delay(400).ContinueWith(t => JhanduCard2.SetCardValue(cmdArray[2]));
                            JhanduCard2.RotationY = 190;
                            JhanduCard2.RotateYTo(0, 800, Easing.Linear);
                        }

                        if (Convert.ToInt32(cmdArray[1]) == 3)
                        {
                            JhanduCard3.CancelAnimations();
                            Task.Delay(400).ContinueWith(t => JhanduCard3.SetCardValue(cmdArray[2]));
                            JhanduCard3.RotationY = 190;
                            JhanduCard3.RotateYTo(0, 800, Easing.Linear);
                        }
                        break;

                    case GameTableComamnds.SHOWJHANDU1:
                    case GameTableComamnds.SHOWJHANDU2:
                    case GameTableComamnds.SHOWJHANDU3:
                        // The three names share one body, and the card shown is chosen by field 1,
                        // not by the name. Revealing card 1 first resets all three cards to their
                        // backs.
                        if (Convert.ToInt32(cmdArray[1]) == 1)
                        {
                            SetJhanduSeenbtn();
                            // Card 1 is reset along with the other two, then flipped to field 2 by
                            // the same 400 ms / 800 ms sequence as SHOWJHANDU.
                            JhanduCard1.SetCardValue(GameCardValues.SETTEENPATTIBACKCARD);
                            JhanduCard2.SetCardValue(GameCardValues.SETTEENPATTIBACKCARD);
                            JhanduCard3.SetCardValue(GameCardValues.SETTEENPATTIBACKCARD);
                            JhanduCard1.CancelAnimations();
                            Task.Delay(400).ContinueWith(t => JhanduCard1.SetCardValue(cmdArray[2]));
                            JhanduCard1.RotationY = 190;
                            JhanduCard1.RotateYTo(0, 800, Easing.Linear);
                        }

                        if (Convert.ToInt32(cmdArray[1]) == 2)
                        {
                            JhanduCard2.CancelAnimations();
                            Task.Delay(400).ContinueWith(t => JhanduCard2.SetCardValue(cmdArray[2]));
                            JhanduCard2.RotationY = 190;
                            JhanduCard2.RotateYTo(0, 800, Easing.Linear);
                        }

                        if (Convert.ToInt32(cmdArray[1]) == 3)
                        {
                            JhanduCard3.CancelAnimations();
                            Task.Delay(400).ContinueWith(t => JhanduCard3.SetCardValue(cmdArray[2]));
                            JhanduCard3.RotationY = 190;
                            JhanduCard3.RotateYTo(0, 800, Easing.Linear);
                        }
                        break;

                    case GameTableComamnds.FLIPPERCARDS:
                        // The same sizing steps use a smaller base card, and the shared size
                        // fields now hold the flipper size. This case has no inner catch, so
                        // errors go to the outer catch.
                        initialWidth = 112.2 / App.DSF;
                        initialHeight = 157.3 / App.DSF;
                        newWidth = initialWidth * App.DisplayScaleX;
                        scaleFactor = newWidth / initialWidth;
                        newHeight = initialHeight * scaleFactor;
                        OffsetWidth = newWidth + App.ConvertHeightPixelsToDp(20);
                        JokerCard.DefaultWidth = newWidth;
                        JokerCard.DefaultHeight = newHeight;
                        JokerCard.TableCardsSetType = "N";
                        // For example, a width of 100, OffsetWidth 120 and OffsetFlipper 10 place
                        // the joker at -240, card 1 at -50, card 2 at 60 and card 3 at 230.
                        JokerCard.DefaultX = (((newWidth / 2) + OffsetWidth + OffsetFlipper + OffsetFlipper) * -1);
                        JokerCard.DefaultY = App.ConvertHeightPixelsToDp(160);
                        JokerCard.SetCardValue("SETFACECARDPOS");

                        JhanduCard1.DefaultWidth = newWidth;
                        JhanduCard1.DefaultHeight = newHeight;
                        // The joker also gets set type "N" above, which replaces any "JK" or
                        // "JKUD" that JOKERCARD set.
                        JhanduCard1.DefaultX = (newWidth / 2) * -1;
                        JhanduCard1.DefaultY = App.ConvertHeightPixelsToDp(160);
                        JhanduCard1.SetCardValue("SETFACECARDPOS");

                        JhanduCard2.DefaultWidth = newWidth;
                        JhanduCard2.DefaultHeight = newHeight;
                        JhanduCard2.DefaultX = (newWidth / 2) + OffsetFlipper;
                        JhanduCard2.DefaultY = App.ConvertHeightPixelsToDp(160);
                        JhanduCard2.SetCardValue("SETFACECARDPOS");

                        JhanduCard3.DefaultWidth = newWidth;
                        JhanduCard3.DefaultHeight = newHeight;
                        JhanduCard3.DefaultX = ((newWidth / 2) + OffsetWidth + OffsetFlipper);
                        JhanduCard3.DefaultY = App.ConvertHeightPixelsToDp(160);
                        JhanduCard3.SetCardValue("SETFACECARDPOS");

                        // Once all four are placed, fields 1 to 4 set the joker and the three
                        // cards in that order.
                        JokerCard.SetCardValue(cmdArray[1]);
                        JhanduCard1.SetCardValue(cmdArray[2]);
                        JhanduCard2.SetCardValue(cmdArray[3]);
                        JhanduCard3.SetCardValue(cmdArray[4]);
                        break;

                }
            }
            catch (Exception ex)
            {
                // The log holds the command name, the message and the stack trace. The switch
                // stops at the failing statement, and no state that case already changed is rolled
                // back.
                ModCommon.TraceLog("Error OnSetTableCommandeAction CMD = " + e.command + ex.Message + ex.StackTrace);
            }

            // Returned even after a caught error. Callers cannot tell from the task whether the
            // command applied.
            return Task.CompletedTask;

        }
        #endregion

        #endregion
    }
}
