/*
 * Handles taps on table seats and player controls, and the buy-in step that follows a seat
 * reservation. If the user is not seated, tapping an empty seat sends RESERVE over the socket
 * client and stores the seat in SeatNoForReserve. While that number is positive, further taps are
 * ignored. OnOpenCustomCreditPopup then does one of two things. It either seats the player at once
 * at the minimum or maximum limit (UNRESERVE, then LOGIN), or it fills the shared ObjCreditData,
 * opens the credit popup and marks the seat reserved. A seated user's tap opens their own profile
 * popup or another player's, depending on the seat tapped.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Graphics;
using Rg.Plugins.Popup.Services;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.GameTables.SubViews;
using Xamarin.Essentials;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        /// <summary>
        /// DefaultCreditSit picks the branch. "SITMINILIMIT" buys in with MinLimit and
        /// "SITMAXLIMIT" with MaxLimit. Any other value goes to the manual popup, and so does
        /// either value when SendCommand is null. The method contains no await, so it runs to
        /// completion synchronously. Exceptions are logged and not rethrown.
        /// </summary>
        async Task OnOpenCustomCreditPopup()
        {
            try
            {
                if (SettingsImplementationChanges.DefaultCreditSit == "SITMINILIMIT" && objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                {
                    // UNRESERVE releases the held seat before LOGIN claims it again with a chosen
                    // amount; both lines use the same email and seat number.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("UNRESERVE\t{0}\t{1}\n",App.objMainUserViewModel.UserEmail, objGameTablesViewModel.SeatNoForReserve));
                    // The limit fills both the fifth and the ninth LOGIN fields, so with MinLimit
                    // 100 both fields carry 100.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGIN\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.SeatNoForReserve, objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, objGameTablesViewModel.MinLimit, objGameTablesViewModel.MoneyType, objGameTablesViewModel.MinStake, objGameTablesViewModel.MaxStake, objGameTablesViewModel.MinLimit));
                }
                else if (SettingsImplementationChanges.DefaultCreditSit == "SITMAXLIMIT" && objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                {
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("UNRESERVE\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.SeatNoForReserve));
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGIN\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.SeatNoForReserve, objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, objGameTablesViewModel.MaxLimit, objGameTablesViewModel.MoneyType, objGameTablesViewModel.MinStake, objGameTablesViewModel.MaxStake, objGameTablesViewModel.MaxLimit));
                }
                else
                {
                    // Manual path: ObjCreditData is a reused instance, so every field the popup
                    // reads is reassigned here rather than relying on earlier values.
                    CreditPopupManually = false;
                    ObjCreditData.Min_Limit = Convert.ToDouble(objTable.MinLimit);
                    ObjCreditData.Max_Limit = Convert.ToDouble(objTable.MaxLimit);
                    // MoneyType "R" offers the real chip balance, and any other value offers play
                    // chips, matching the choice in PlayerControl_OnPlayerControlAction.
                    ObjCreditData.Credit =
                            objGameTablesViewModel.MoneyType == "R"
                                ? App.objMainUserViewModel.PlayerChip
                                : App.objMainUserViewModel.PlayerPlayChip;
                    ObjCreditData.IsManually = CreditPopupManually;
                    // Table credit starts at zero because nothing has been bought in at this seat
                    // yet.
                    ObjCreditData.TableCredit = 0;
                    ObjCreditData.SeatNo = objGameTablesViewModel.SeatNoForReserve;
                    ObjCreditData.BigBlind = objGameTablesViewModel.BigBlind;
                    OpenCreditPopup(ObjCreditData, true, 30);
                    // OnMarkReserveAction takes seat numbers as strings; a reservation for seat 3
                    // becomes the one-element array {"3"}.
                    string [] seats =
                    {
                        objGameTablesViewModel.SeatNoForReserve.ToString()
                    };
                    OnMarkReserveAction(seats);
                }
            }
            catch (Exception ex)
            {
                // Error Write into log file
                ModCommon.TraceLog("Error OnOpenCustomCreditPopup1 "
                                   + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sends one command to the player controls through seat 0 with a single empty-string
        /// argument. The call is skipped when objBaseGameTable is null. As async void with no
        /// await, it cannot be awaited by callers.
        /// </summary>
        public async void OnSetAllPlayerAction(string Command)
        {
            try
            {
                objBaseGameTable?.NotifyPlayerControl(0, Command, new string[] { "" });
            }
            catch (Exception Ex)
            {
                // Error Write into log file
                ModCommon.TraceLog("Error GameTable -  OnSetAllPlayerAction " + Ex.Message + Ex.StackTrace);
            }
        }
        /// <summary>
        /// Entry point for a tap on a seat or a player control. The result depends on whether a
        /// reservation is pending, whether the user is seated, and which seat was tapped.
        /// </summary>
        public async void PlayerControl_OnPlayerControlAction(string ActionType, int SeatNo)
        {
            try
            {
                // A positive SeatNoForReserve means a RESERVE is still waiting for its credit
                // step, so the tap is dropped.
                if (objGameTablesViewModel.SeatNoForReserve > 0)
                {
                    return;
                }

                // The user counts as unseated when MySeatNo is negative or isStandup is set; only
                // SEATONTABLE does anything in that state.
                if (objGameTablesViewModel.MySeatNo < 0 || objGameTablesViewModel.isStandup)
                {
                    if (ActionType == "SEATONTABLE")
                    {
                        // The balance offered for top-up is captured before reserving: real chips
                        // for "R", play chips otherwise.
                        objGameTablesViewModel.TopUpPlayerCredit = objGameTablesViewModel.MoneyType == "R"
                                ? App.objMainUserViewModel.PlayerChip
                                : App.objMainUserViewModel.PlayerPlayChip;
                        // The RESERVE field for the top-up amount is always 0. The money type is
                        // spelled out: "P" becomes PlayMoney, and every other value becomes
                        // RealMoney. MaxLimit is converted to double for the final field.
                        try
                        {
                            // Stored before the command is sent so that the guard above blocks
                            // further taps while the reservation is pending; the credit popup
                            // and the UNRESERVE/LOGIN commands read this seat number. A send
                            // that throws gives the seat back.
                            objGameTablesViewModel.SeatNoForReserve = SeatNo;

                            //Reserver Seat
                                                 //reserve	playerid	seatno	gameid	tableid	mintopup	moneytype	minstake	maxstake	defaultbetrate
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("RESERVE\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\n", App.objMainUserViewModel.UserEmail, SeatNo, objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, 0 , objGameTablesViewModel.MoneyType == "P" ? "PlayMoney" : "RealMoney",objGameTablesViewModel.MinStake,objGameTablesViewModel.MaxStake,Convert.ToDouble(objGameTablesViewModel.MaxLimit)));
                        }
                        catch(Exception ex)
                        {
                             ModCommon.TraceLog(string.Format("ERROR CMD CUSTOMCREDIT : {0} STACK STRACE : {1} ", ex.Message, ex.StackTrace));
                             // Zero reopens the guard at the top, which blocks only positive
                             // values.
                             objGameTablesViewModel.SeatNoForReserve = 0;

                        }
                    }
                }
                else
                {
                    // The profile popups open only for EMOJIBOX while MySeatNo is positive. Every
                    // other action in the seated state shows the toast, unless the table is a
                    // tourney.
                    if (objGameTablesViewModel.MySeatNo > 0 && ActionType == "EMOJIBOX")
                    {
                        // A tap on another player's seat shows that player's profile; a tap on the
                        // user's own seat shows their own profile.
                        if (objGameTablesViewModel.MySeatNo != SeatNo)
                        {
                            // IsPageOpen is set before the push, so repeated taps cannot stack
                            // copies of the same popup.
                            if (ModCommon.IsGameTableOpen && !ObjShowOtherProfileData.IsPageOpen)
                            {
                                // Name, ID and image URL are all read from the seat component that
                                // was tapped.
                                string DisplayName = GetPlayerComponent(SeatNo).PlayerDisplayName;
                                int PlayerID = GetPlayerComponent(SeatNo).PlayerId;

                                ObjShowOtherProfileData.IsPageOpen = true;
                                ObjShowOtherProfileData.OpenedFromSeatNo = SeatNo;
                                ObjShowOtherProfileData.PlayerID = PlayerID;
                                ObjShowOtherProfileData.PlayerName = DisplayName;
                                ObjShowOtherProfileData.SeatNo = SeatNo;
                                ObjShowOtherProfileData.ProfileURL = GetPlayerComponent(SeatNo).PlayerImageURL;
                                // PushAsync is not awaited, so the method returns while the popup
                                // is still animating in.
                                PopupNavigation.Instance.PushAsync(ObjShowOtherProfileData, true);
                            }
                        }
                        else
                        {
                            // The own-profile popup also shows the remaining emoji and time-bank
                            // counts read from the user's own seat component.
                            if (ModCommon.IsGameTableOpen && !ObjShowOwnProfileData.IsPageOpen)
                            {
                                string DisplayName = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerDisplayName;
                                int PlayerID = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerId;
                                int EmojiLeft = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerEmojiCount;
                                int TimeBankLeft = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerTimeBankCount;
                                ObjShowOwnProfileData.IsPageOpen = true;
                                ObjShowOwnProfileData.SeatNo = SeatNo;
                                ObjShowOwnProfileData.PlayerID = PlayerID;
                                ObjShowOwnProfileData.PlayerName = DisplayName;
                                ObjShowOwnProfileData.EmojiLeft = EmojiLeft;
                                ObjShowOwnProfileData.TimeBankLeft = TimeBankLeft;
                                PopupNavigation.Instance.PushAsync(ObjShowOwnProfileData, true);
                            }
                        }
                    }
                    else if (!IsTourney)
                        CustomToast.ShortMessage("You are already on table");
                }
            }
            catch (Exception Ex)
            {
                // Error Write into log file
                ModCommon.TraceLog("Error PlayerControl_OnSeatHereClicked " + Ex.Message + Ex.StackTrace);
            }
        }
        /// <summary>
        /// ShareWinnerScreenshot is queued onto the UI thread. The catch covers only the queuing
        /// call, because the queued action runs later, outside this try block.
        /// </summary>
        async void OnTourneyWinnerShareScreenShot()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() => ShareWinnerScreenshot());
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("GameTable TourneyWinnerShareScreenShot" + ex.Message);
            }
        }
    }
}
