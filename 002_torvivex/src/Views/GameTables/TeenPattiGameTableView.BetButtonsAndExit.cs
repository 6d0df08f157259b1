/*
 * Turns the player's table actions into tab-separated, newline-terminated text commands for the
 * table's socket client, and handles leaving a table. OnButtonClickEvent builds one command per
 * action type, sends it through objGameTablesViewModel's socket client, then hides the action and
 * pre-play controls. OnCloseTapped routes to OnExitTable, which resets the view-model and tab
 * state, drops this table's cards from the app-wide list, tells the server the player left, raises
 * MessagingCenter notices to close the tab, and asks the main connection for fresh credit info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Timers;
using Xamarin.Essentials;
using torvivex.Views.GameTables.SubViews;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.ViewModels.GameTables;


namespace torvivex.Views.GameTables
{
	public partial class TeenPattiGameTableView : ContentPage
    {
        #region Functions--
        private void OnButtonClickEvent(string ActionType , double Actionvalue)
        {
            try
            {
                // Set before the switch, so it stays true even for an unrecognised action type
                // that sends nothing.
                IsActionTaken = true;
                string ServerCommand = string.Empty;
                switch (ActionType)
                {
                    case "PACK":
                        ServerCommand = $"FOLD\t{App.objMainUserViewModel.UserEmail}\t{objGameTablesViewModel.tableid}\n";
                        break;
                    case "BLIND":
                        // A BLIND leaving less than 1 credit is raised to the whole credit: credit
                        // 100.5 and value 100 give a remainder of 0.5, so 100.5 is bet; credit 80
                        // and value 100 give -20, so 80 is bet.
                        double RemainingBetBlind = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit - Actionvalue;
                        if (RemainingBetBlind < 1) //We will sen full value to leave some credit margin , so that next player can play with higher bet
                            Actionvalue += RemainingBetBlind;
                        
                        // Two commands go out in one string: the bet value is saved first, then
                        // the BET line carries the same amount.
                        ServerCommand = $"SAVEBETVALUE\t{Actionvalue}\n" +
                             $"{"BET"}\t{App.objMainUserViewModel.UserEmail}\t{Actionvalue}\n";
                        break;
                    case "CHAAL":
                        // Same whole-credit rule as BLIND, applied to the CHAAL amount.
                        double RemainingBetChall = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit - Actionvalue;
                        if (RemainingBetChall < 1) //We will sen full value to leave some credit margin , so that next player can play with higher bet
                            Actionvalue += RemainingBetChall;

                        ServerCommand = $"CHAAL\t{App.objMainUserViewModel.UserEmail}\t{Actionvalue}\n";
                        break;
                    case "SHOW":
                        ServerCommand = $"SHOWCARD\t{App.objMainUserViewModel.UserEmail}\n";
                        break;
                    case "SIDESHOW":
                        ServerCommand = $"SIDESHOW\t{App.objMainUserViewModel.UserEmail}\n";
                        break;
                    default:
                        break;
                }
               
                // An unmatched action type leaves the command empty, so nothing is sent and the
                // controls stay visible.
                if (!string.IsNullOrWhiteSpace(ServerCommand))
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(ServerCommand);

                        // Controls are hidden only once a command has been handed to the socket
                        // client, which keeps the player from acting twice on one turn.
                        objBaseGameTableAction?.NotifyPlayerControl(0, "HIDECONTROL", new string[] { ""});
                        objBaseGameTablePrePlayeAction?.NotifyPlayerControl(0, "HIDEPREPLAY", new string[] { ""});
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnButtonClickEvent " + ex.Message + ex.StackTrace);
            }

        }

        /// <summary>
        /// Closing from the table's own close control always counts as leaving from the table, so
        /// the tab-closing notices are raised.
        /// </summary>
        void OnCloseTapped()
        {
            try
            {
                OnExitTable(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("GameTable OnCloseClicked" + ex.Message);
            }
        }
        public void OnExitTable(bool FromTable)
        {
            try
            {

                if (objGameTablesViewModel != null)
                {
                    // The view-model is flagged as closing before the logout command is sent.
                    objGameTablesViewModel.isCloseApplication = true;

                    if (ObjPlayerCards != null)
                        ObjPlayerCards.HighLightCard = GameTableCard.DNTHIGHTLIGHT;

                    objGameTablesViewModel.IsGameTabActive = false;
                    objBaseGameTable?.NotifyPlayerControl(0, "SETACTIVETAB", new string[] { "0" });
                    PlayerActionButton.IsActiveTab = false;
                }

                if (ObjPlayerCards != null)
                {
                    // Removing this table's cards keeps the app-wide list from still holding a
                    // closed table.
                    if (App.PlayerCardsList.Contains(ObjPlayerCards))
                        App.PlayerCardsList.Remove(ObjPlayerCards);
                }

                MessagingCenter.Send<App>((App)Application.Current, "ChangeTopHeader");

                if (objGameTablesViewModel.objAsyncSocketClient != null)
                {
                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                    {
                        // The logout line carries game ID, table ID, the user's email and seat
                        // number, in that order.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"LOGGEDOUTPLAYER\t{objGameTablesViewModel.GameID}\t{objGameTablesViewModel.tableid}\t" +
                                                                                        $"{App.objMainUserViewModel.UserEmail}\t{objGameTablesViewModel.MySeatNo}\n");
                    }
                }
                if (FromTable)
                {
                    if (!IsTourney)
                        MessagingCenter.Send<App, string>((App)Application.Current, "CloseTab", objGameTablesViewModel.tableid.ToString());
                    else
                    {
                        // Tourney tabs are keyed by tourney ID and table ID joined with a dash,
                        // e.g. tourney 12 and table 5 give "12-5".
                        MessagingCenter.Send<App, string>((App)Application.Current, "CloseTab", objGameTablesViewModel.TourneyID.ToString() + "-" + objGameTablesViewModel.tableid.ToString());
                        // A seat number of zero or less is treated as a watcher, whose tourney
                        // watcher entry is removed under the same key.
                        if (objGameTablesViewModel.MySeatNo <= 0) //This condition can be possibitle only if, its watcher and not removed from tableid
                            MessagingCenter.Send<App, string>((App)Application.Current, "RemoveTourneyWatcherTables", objGameTablesViewModel.TourneyID.ToString() + "-" + objGameTablesViewModel.tableid.ToString());
                    }
                }
                if (IsTourney && objGameTablesViewModel != null)
                {
                    // Only tourney tables close their socket here; a cash table's socket is left
                    // to other code.
                    objGameTablesViewModel.CloseSocketConnection();
                }
                if (App.objMainUserViewModel.objAsyncSocketClient.SendCommand != null)
                {
                    // The credit request goes over the main user connection, not the table's
                    // socket.
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute($"CREDITINFO\n");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnExitTable Catch Main " + ex.Message + ex.StackTrace);

                // If anything above throws, the table view is still hidden and a tourney socket
                // still closed, so the player is not left on a half-closed table.
                if (FromTable)
                {
                    MessagingCenter.Send<App, bool>((App)Application.Current, "ShowTableGameTable", false);
                }
                if (IsTourney && objGameTablesViewModel != null)
                {
                    objGameTablesViewModel.CloseSocketConnection();
                }
            }
        }
        #endregion
    }
}
