/*
 * Shows a popup where a player registers for a tournament with cash, tournament chips, VIP points
 * or a ticket. OnAppearing copies the tournamentInfo fields into the view model and starts the
 * status and ticket fetches without awaiting them. It then enables each payment option the
 * player's balances allow. Each option is a button pair, and the option whose "2" button sits at
 * opacity 1 counts as selected: SetTab writes that state and CheckRegistrationType reads it back.
 * OnOK builds a tab-separated REGISTERPLAYER command from the selection, sends it through the
 * socket client, raises TournyRegisterCommand and closes the popup.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using torvivex.UtilityClasses;
using torvivex.Models;
using torvivex.ViewModels.Tournament;
using torvivex.ViewModels;
using torvivex.Views.ActionButton;

namespace torvivex.Views.GlobalTournaments
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TournamentRegistration : PopupPage
    {
        /// <summary>
        /// View model that is also the BindingContext, so every tvm property set in this class
        /// updates the bound XAML.
        /// </summary>
        TournamentViewModel tvm;
        /// <summary>
        /// Must be assigned before the page appears. If it is null, OnAppearing throws, logs the
        /// error and leaves the popup unconfigured.
        /// </summary>
        public TournamentInfo tournamentInfo;
        /// <summary>
        /// Raised on every exit path: close, cancel, back, deposit and a sent registration.
        /// </summary>
        public event RegisterCommandDelegate TournyRegisterCommand;
        /// <summary>
        /// Payment code "R", "TC", "VP" or "TK", set by SetTab or CheckRegistrationType and read by
        /// OnOK to choose the command.
        /// </summary>
        private string TournamentType;
        /// <summary>
        /// Public flag that OnDisappearing resets to false.
        /// </summary>
        public bool IsPageOpen;
        /// <summary>
        /// Set to true by GetTourTicketList once a first ticket number is found.
        /// SetRegistrationList and SetTab read it to pick their ticket messages.
        /// </summary>
        private bool IsTicketExists;
        /// <summary>
        /// The view model is created and bound before InitializeComponent, so the XAML bindings
        /// resolve against it as soon as the components exist.
        /// </summary>
        public TournamentRegistration()
		{ 
            tvm = new TournamentViewModel(0);
            this.BindingContext = tvm;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Runs on each appearance, so the copy below refreshes the view model from whatever
            // tournamentInfo holds at that moment.
            base.OnAppearing();
            try
            {
                tvm.GenericTicket = tournamentInfo.GenericTicket;
                tvm.SpecificTicket = tournamentInfo.SpecificTicket;
                // A non-numeric Tournamentid throws here, and every later step of this method is
                // skipped.
                tvm.TourID = Convert.ToInt32(tournamentInfo.Tournamentid);
                tvm.BuyIn = tournamentInfo.BuyIn;
                tvm.TourneyChips = tournamentInfo.TourneyChips;
                tvm.VipPoints = tournamentInfo.VipPoints;
                tvm.IsFreeRoll = tournamentInfo.IsFreeRoll;
                tvm.RegisterTicketNote = "";
                // Async void and not awaited, so tvm.playerRegStatus may still be unset when the
                // buttons are configured or when OnOK is tapped soon after.
                GetTourRegStatus(tvm.TourID);
                // Runs before the ticket fetch below, so IsTicketExists may still be false here.
                // GetTourTicketList then overwrites TicketName and the note once tickets arrive.
                SetRegistrationList();
                if (tournamentInfo.AcceptTicket == "Y")
                {
                    GetTourTicketList();
                }
                else
                {
                    // Tournaments that don't accept tickets get this placeholder, which OnOK
                    // treats as having no ticket.
                    tvm.TicketName = "No Ticket Found";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnAppearing " + ex.Message);
            }
        }
        /// <summary>
        /// Exceptions from the awaited call are caught and logged here, because an async void
        /// method gives its caller no task to observe.
        /// </summary>
        public async void GetTourRegStatus(long TourID)
        {
            try
            {
                await tvm.GetTournamentRegStatus(TourID);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration GetTourRegStatus " + ex.Message);
            }
        }
        /// <summary>
        /// Loads the player's tickets, fills the picker with their TicketNo values and preselects
        /// the first one. A null or empty list leaves IsTicketExists unchanged.
        /// </summary>
        public async void GetTourTicketList()
        {
            try
            {
                tvm.tourTickets = await tvm.TourTicketList();
                if (tvm.tourTickets != null)
                {
                    List<string> ticketNo = tvm.tourTickets.Select(x => x.TicketNo).ToList();
                    if (ticketNo.Count > 0)
                    {
                        TicketPicker.ItemsSource = ticketNo;
                        // Preselecting the first ticket lets OnOK register with it straight away.
                        // A null TicketNo leaves the ticket state unset.
                        tvm.TicketName = ticketNo[0];
                        if (tvm.TicketName != null)
                        {
                            IsTicketExists = true;
                            // Moves the selection to the tickets option and shows the "already
                            // have a ticket" note, replacing the cash selection made earlier.
                            SetTab("TICKETS");
                        }
                    }
                }
                // The flag is never cleared, so after tickets have been found once, a later
                // appearance with no tickets skips this message.
                if (!IsTicketExists)
                {
                    tvm.TicketName = "No Ticket Found";
                    tvm.RegisterTicketNote = "You don't have any ticket for this tournament.";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration GetTourTicketList " + ex.Message);
            }
        }
        /// <summary>
        /// Enables and highlights the payment options from tournament settings and player balances.
        /// Freeroll and paid events differ in which option starts out selected.
        /// </summary>
        private void SetRegistrationList()
        {
            try
            {
                // A "FREEROLL" buy-in leaves TourFeeTotal untouched. The assignment writes back
                // the same value.
                if (tournamentInfo.BuyIn == "FREEROLL")
                {
                    tournamentInfo.BuyIn = "FREEROLL";
                }
                else
                {
                    // Buy-in is parsed as "fee-fee" and the two parts are added: "10-1" gives 11.
                    // A buy-in without '-' or with non-numbers throws, and the button setup below
                    // is skipped.
                    tvm.TourFeeTotal = Convert.ToDouble(tournamentInfo.BuyIn.Split('-')[0]) + Convert.ToDouble(tournamentInfo.BuyIn.Split('-')[1]);
                }
                // In freeroll events each usable option is highlighted on its own, so several can
                // look selected at once. CheckRegistrationType then takes the first in order:
                // chips "TC", VIP "VP", then tickets "TK".
                if (tvm.IsFreeRoll == "Y")
                {
                    // Chips are offered only when the tournament allows them and the player's chip
                    // balance covers tournamentInfo.TourneyChips.
                    if (tournamentInfo.IsAllowRegWithTournyChip == true && App.objMainUserViewModel.PlayerTourneyChips >= tournamentInfo.TourneyChips)
                    {
                        TourneyChipsBtn1.IsEnabled = true;
                        TourneyChipsBtn2.IsEnabled = true;
                        TourneyChipsBtn1.Opacity = 0.0;
                        TourneyChipsBtn2.Opacity = 1;
                        LblTournyChips.IsEnabled = true;
                        LblTournyChips.TextColor = Color.White;
                    }
                    if (tournamentInfo.IsAllowRegWithVIPPoints == true && App.objMainUserViewModel.VIPChips >= tournamentInfo.VipPoints)
                    {
                        VIPPointsBtn1.IsEnabled = true;
                        VIPPointsBtn2.IsEnabled = true;
                        VIPPointsBtn1.Opacity = 0.0;
                        VIPPointsBtn2.Opacity = 1;
                        LblVIPPoints.IsEnabled = true;
                        LblVIPPoints.TextColor = Color.White;
                    }
                    if (tournamentInfo.AcceptTicket == "Y")
                    {
                        UseTicketsBtn1.IsEnabled = true;
                        UseTicketsBtn2.IsEnabled = true;
                        UseTicketsBtn1.Opacity = 0.0;
                        UseTicketsBtn2.Opacity = 1;
                        LblUseTickets.IsEnabled = true;
                        LblUseTickets.TextColor = Color.White;
                        PicketBtn.IsVisible = true;
                        LblTicketName.IsVisible = true;
                        IconSort.IsVisible = true;
                        // Chooses the ticket message from the current IsTicketExists, which may
                        // change once GetTourTicketList finishes.
                        if (!IsTicketExists)
                        {
                            tvm.TicketName = "No Ticket Found";
                            tvm.RegisterTicketNote = "You don't have any ticket for this tournament.";
                        }
                        else
                        {
                            tvm.TicketName = "Select Ticket";
                        }
                    }
                    // Cash is never enabled for freerolls, and its highlight is cleared last,
                    // after the other options are set.
                    PayCashBtn1.Opacity = 1.0;
                    PayCashBtn2.Opacity = 0.0;
                }
                else
                {
                    // For paid events, chips and VIP points are enabled but not highlighted; only
                    // cash can start out selected.
                    if (tournamentInfo.IsAllowRegWithTournyChip == true && App.objMainUserViewModel.PlayerTourneyChips >= tournamentInfo.TourneyChips)
                    {
                        TourneyChipsBtn1.IsEnabled = true;
                        TourneyChipsBtn2.IsEnabled = true;
                        LblTournyChips.IsEnabled = true;
                        LblTournyChips.TextColor = Color.White;
                    }
                    if (tournamentInfo.IsAllowRegWithVIPPoints == true && App.objMainUserViewModel.VIPChips >= tournamentInfo.VipPoints)
                    {
                        VIPPointsBtn1.IsEnabled = true;
                        VIPPointsBtn2.IsEnabled = true;
                        LblVIPPoints.IsEnabled = true;
                        LblVIPPoints.TextColor = Color.White;
                    }
                    // Compares the player's chips with the summed fee, for example 20 >= 11 for a
                    // "10-1" buy-in, which selects cash and asks for confirmation.
                    if (App.objMainUserViewModel.PlayerChip >= tvm.TourFeeTotal)
                    {
                        PayCashBtn1.IsEnabled = true;
                        PayCashBtn2.IsEnabled = true;
                        LblPayCash.IsEnabled = true;
                        PayCashBtn1.Opacity = 0.0;
                        PayCashBtn2.Opacity = 1;
                        LblPayCash.TextColor = Color.White;
                        tvm.RegisterTicketNote = "Do you wish to pay " + tournamentInfo.BuyIn + " for this event?";
                    }
                    else
                    {
                        // When cash is unaffordable no option is highlighted, so OnOK keeps any
                        // TournamentType left over from before.
                        tvm.RegisterTicketNote = "Not enough balance to register.";
                    }
                    // The ticket messages below can replace the cash note set just above.
                    if (tournamentInfo.AcceptTicket == "Y")
                    {
                        UseTicketsBtn1.IsEnabled = true;
                        UseTicketsBtn2.IsEnabled = true;
                        LblUseTickets.IsEnabled = true;
                        LblUseTickets.TextColor = Color.White;
                        PicketBtn.IsVisible = true;
                        LblTicketName.IsVisible = true;
                        IconSort.IsVisible = true;
                        if (!IsTicketExists)
                        {
                            tvm.TicketName = "No Ticket Found";
                            tvm.RegisterTicketNote = "You don't have any ticket for this tournament.";
                        }
                        else
                        {
                            tvm.TicketName = "Select Ticket";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration SetRegistrationList " + ex.Message);
            }
        }
        /// <summary>
        /// Selecting cash only changes the highlight and note. Nothing is sent until OnOK.
        /// </summary>
        public void OnPayCash(object sender, EventArgs args)
        {
            try
            {
                SetTab("CASH");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnPayCash " + ex.Message);
            }
        }
        public void OnPayTourneyChips(object sender, EventArgs args)
        {
            try
            {
                SetTab("TOURNEYCHIPS");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnPayTourneyChips " + ex.Message);
            }
        }
        public void OnPayVIPPoints(object sender, EventArgs args)
        {
            try
            {
                SetTab("VIPPOINTS");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnPayVIPPoints " + ex.Message);
            }
        }
        public void OnUseTickets(object sender, EventArgs args)
        {
            try
            {
                SetTab("TICKETS");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnUseTickets " + ex.Message);
            }
        }
        /// <summary>
        /// Opens the picker only after the ticket list has loaded, even if that list is empty.
        /// </summary>
        public void OnTapSelectTicket(object sender, EventArgs args)
        {
            try
            {
                if (tvm.tourTickets != null)
                {
                    TicketPicker.Focus();
                    TicketPicker.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnTapSelectTicket " + ex.Message);
            }
        }
        /// <summary>
        /// Highlights one option by showing its "2" button and hiding its "1" button, resets the
        /// other three, and records the matching TournamentType and note. An unknown name changes
        /// nothing.
        /// </summary>
        private void SetTab(string RegisterOn)
        {
            try
            {
                switch (RegisterOn)
                {
                    case "CASH":
                        {
                            PayCashBtn1.Opacity = 0.0;
                            PayCashBtn2.Opacity = 1;
                            TourneyChipsBtn1.Opacity = 1;
                            TourneyChipsBtn2.Opacity = 0.0;
                            VIPPointsBtn1.Opacity = 1;
                            VIPPointsBtn2.Opacity = 0.0;
                            UseTicketsBtn1.Opacity = 1;
                            UseTicketsBtn2.Opacity = 0.0;
                            TournamentType = "R";
                            tvm.RegisterTicketNote = "Do you wish to pay " + tournamentInfo.BuyIn + " for this event?";
                            break;
                        }
                    case "TOURNEYCHIPS":
                        {
                            PayCashBtn1.Opacity = 1;
                            PayCashBtn2.Opacity = 0.0;
                            TourneyChipsBtn1.Opacity = 0.0;
                            TourneyChipsBtn2.Opacity = 1;
                            VIPPointsBtn1.Opacity = 1;
                            VIPPointsBtn2.Opacity = 0.0;
                            UseTicketsBtn1.Opacity = 1;
                            UseTicketsBtn2.Opacity = 0.0;
                            TournamentType = "TC";
                            tvm.RegisterTicketNote = "Do you wish to pay by Tournament chips " + tournamentInfo.TourneyChips.ToString() + " for this event?";
                            break;
                        }
                    case "VIPPOINTS":
                        {
                            PayCashBtn1.Opacity = 1;
                            PayCashBtn2.Opacity = 0.0;
                            TourneyChipsBtn1.Opacity = 1;
                            TourneyChipsBtn2.Opacity = 0.0;
                            VIPPointsBtn1.Opacity = 0.0;
                            VIPPointsBtn2.Opacity = 1;
                            UseTicketsBtn1.Opacity = 1;
                            UseTicketsBtn2.Opacity = 0.0;
                            TournamentType = "VP";
                            tvm.RegisterTicketNote = "Do you wish to pay by VIP Points " + tournamentInfo.VipPoints.ToString() + " for this event?";
                            break;
                        }
                    case "TICKETS":
                        {
                            PayCashBtn1.Opacity = 1;
                            PayCashBtn2.Opacity = 0.0;
                            TourneyChipsBtn1.Opacity = 1;
                            TourneyChipsBtn2.Opacity = 0.0;
                            VIPPointsBtn1.Opacity = 1;
                            VIPPointsBtn2.Opacity = 0.0;
                            UseTicketsBtn1.Opacity = 0.0;
                            UseTicketsBtn2.Opacity = 1;
                            TournamentType = "TK";
                            // Without a ticket, the note already set by SetRegistrationList or
                            // GetTourTicketList is kept.
                            if (IsTicketExists)
                            {
                                tvm.RegisterTicketNote = "Congratulations!!! You already have a ticket for this tournament.";
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration SetTab " + ex.Message);
            }
        }
        /// <summary>
        /// Notifies the listener before popping, so the listener runs while the popup is still on
        /// the stack.
        /// </summary>
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            TournyRegisterCommand?.Invoke();
            ClosePopup();
        }
        /// <summary>
        /// Rebuilds TournamentType from which "2" button has opacity exactly 1, checking cash,
        /// chips, VIP and then tickets. If none matches, the previous value stays. The exact
        /// comparison works because the code only ever assigns literal 0 and 1.
        /// </summary>
        public void CheckRegistrationType()
        {
            if (PayCashBtn2.Opacity == 1)
            {
                TournamentType = "R";
            }
            else if (TourneyChipsBtn2.Opacity == 1)
            {
                TournamentType = "TC";
            }
            else if (VIPPointsBtn2.Opacity == 1)
            {
                TournamentType = "VP";
            }
            else if (UseTicketsBtn2.Opacity == 1)
            {
                TournamentType = "TK";
            }
        }
        /// <summary>
        /// Confirms registration. The status must allow it (REGALWD "Y") and the chosen payment
        /// must pass its balance or ticket check; otherwise a toast explains why. A missing
        /// playerRegStatus throws and is only logged.
        /// </summary>
        private void OnOK(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                CheckRegistrationType();
                if (tvm.playerRegStatus.REGALWD == "Y")
                {
                    string RegisterMessage = string.Empty;
                    // A zero minimum with WithOutTicket "true" sends a FREEROLLTICKET registration
                    // with code 'O', whatever option is selected.
                    if (Convert.ToDouble(tvm.playerRegStatus.MinLimit) == 0 && tvm.WithOutTicket == "true")
                    {
                        // Fields in order: command, tournament id, email, ticket field, "R", IP
                        // address, payment code, device, then a newline. The chars concatenate
                        // onto the preceding string, so 'R' + 'M' becomes "RM" rather than a
                        // numeric sum.
                        RegisterMessage = string.Format("REGISTERPLAYER" + '\t' + "{0}" + '\t' + "{1}" + '\t' + "FREEROLLTICKET" + '\t' + "R" + '\t' + "{2}" + '\t' + 'O' + '\t' + "{3}" + '\n', tvm.TourID, App.objMainUserViewModel.UserEmail, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }
                    else if (Convert.ToDouble(tvm.playerRegStatus.MinLimit) >= 0 && TournamentType == "R" && App.objMainUserViewModel.PlayerChip >= Convert.ToDouble(tvm.playerRegStatus.MinLimit))
                    {
                        RegisterMessage = string.Format("REGISTERPLAYER" + '\t' + "{0}" + '\t' + "{1}" + '\t' + "" + '\t' + "R" + '\t' + "{2}" + '\t' + 'R' + 'M' + '\t' + "{3}" + '\n', tvm.TourID, App.objMainUserViewModel.UserEmail, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }
                    else if (TournamentType == "TC" && App.objMainUserViewModel.PlayerTourneyChips >= Convert.ToDouble(tvm.playerRegStatus.MinLimit))
                    {
                        RegisterMessage = string.Format("REGISTERPLAYER" + '\t' + "{0}" + '\t' + "{1}" + '\t' + "" + '\t' + "R" + '\t' + "{2}" + '\t' + 'T' + 'C' + '\t' + "{3}" + '\n', tvm.TourID, App.objMainUserViewModel.UserEmail, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }
                    else if (TournamentType == "VP" && App.objMainUserViewModel.VIPChips >= Convert.ToDouble(tvm.playerRegStatus.MinLimit))
                    {
                        RegisterMessage = string.Format("REGISTERPLAYER" + '\t' + "{0}" + '\t' + "{1}" + '\t' + "" + '\t' + "R" + '\t' + "{2}" + '\t' + 'V' + 'P' + '\t' + "{3}" + '\n', tvm.TourID, App.objMainUserViewModel.UserEmail, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }
                    else if (TournamentType == "TK" && !(tvm.TicketName == "Select Ticket" || tvm.TicketName == "No Ticket Found") && !string.IsNullOrEmpty(tvm.TicketName))
                    {
                        // Takes the text before the first '|': "AB12 | x" gives "AB12". A plain
                        // TicketNo passes through whole.
                        string ticketno = tvm.TicketName.Split('|')[0].Trim();
                        RegisterMessage = string.Format("REGISTERPLAYER" + '\t' + "{0}" + '\t' + "{1}" + '\t' + "{2}" + '\t' + "R" + '\t' + "{3}" + '\t' + 'T' + 'K' + '\t' + "{4}" + '\n', tvm.TourID, App.objMainUserViewModel.UserEmail, ticketno, ModCommon.MyIPAddress, ModCommon.CurrentDevice);
                    }
                    // An empty message means no branch above matched, and the toasts below report
                    // the first failing check.
                    if (!string.IsNullOrWhiteSpace(RegisterMessage))
                    {
                        // If SendCommand is null, nothing is sent, no toast appears and the popup
                        // stays open.
                        if (App.objMainUserViewModel.objAsyncSocketClient.SendCommand != null)
                        {
                            App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(RegisterMessage);
                            // The CREDITINFO request follows the registration command on the same
                            // socket.
                            App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                            TournyRegisterCommand?.Invoke();
                            ClosePopup();
                        }
                    }
                    else if (TournamentType == "TK" && (string.IsNullOrEmpty(tvm.TicketName) || tvm.TicketName == "Select Ticket" || tvm.TicketName == "No Ticket Found"))
                    {
                        CustomToast.ShortMessage("You don't have any ticket for this tournament");
                    }
                    else if (TournamentType == "TC" && App.objMainUserViewModel.PlayerTourneyChips < Convert.ToDouble(tvm.playerRegStatus.MinLimit))
                    {
                        CustomToast.ShortMessage("Not enough tourney chips to register");
                    }
                    else if (TournamentType == "VP" && App.objMainUserViewModel.VIPChips < Convert.ToDouble(tvm.playerRegStatus.MinLimit))
                    {
                        CustomToast.ShortMessage("Not enough VIP points to register");
                    }
                    else
                    {
                        // Also reached when no option is selected at all.
                        CustomToast.ShortMessage("Not Enough Balance to register");
                    }
                }
                else
                {
                    // Any REGALWD other than "Y" is reported as already registered.
                    CustomToast.ShortMessage("You are already Registered for this tournament");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnOK " + ex.Message);
            }
        }
        /// <summary>
        /// Cancel sends nothing. It only notifies the listener and closes.
        /// </summary>
        private void OnBtnCancel(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                TournyRegisterCommand?.Invoke();
                ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnCancel " + ex.Message);
            }
        }
        /// <summary>
        /// Opens the cashier on its deposit screen unless a cashier page is already on top of the
        /// modal stack. The push is queued on the main thread, so the popup is closed and the event
        /// raised before the cashier appears.
        /// </summary>
        private void OnBtnDepositClick(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        // Comparing the exact type of the top modal page prevents stacking a
                        // second cashier from repeated taps.
                        if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(torvivex.Views.Cashier.CashierHomePage))
                        {
                            App.objMainUserViewModel.isBackBtnVisible = true;
                            Navigation.PushModalAsync(new torvivex.Views.Cashier.CashierHomePage("DEPOSIT"));
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                ClosePopup();
                TournyRegisterCommand?.Invoke();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration OnDeposit " + ex.Message);
            }
        }
        /// <summary>
        /// SelectedIndex is -1 when the selection is cleared, so that case is ignored. After a
        /// pick, the picker is hidden again.
        /// </summary>
        private void TicketPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (TicketPicker.SelectedIndex >= 0)
                {
                    tvm.TicketName = TicketPicker.Items[TicketPicker.SelectedIndex];
                    TicketPicker.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentRegistration TicketPicker_SelectedIndexChanged " + ex.Message);
            }
        }
        /// <summary>
        /// Pops whatever popup is on top of the stack. The count check avoids calling PopAsync on
        /// an empty stack.
        /// </summary>
        public async void ClosePopup()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }
        /// <summary>
        /// Raises the event and returns false, leaving the back press to the default handling.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            TournyRegisterCommand?.Invoke();
            return false;
        }
        /// <summary>
        /// Runs on every exit path, since each of them pops this popup.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
    }
}
