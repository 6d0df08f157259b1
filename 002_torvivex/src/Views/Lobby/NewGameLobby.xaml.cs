/*
 * Handles a tap on a lobby table: it checks the open-table limit, shows a password popup for
 * protected tables or goes straight on, and then opens the table on the main thread. CanOpenTable
 * gates the flow using the shared ModCommon.ActiveGameList and MaxTableOpenCount.
 * OnProtectedTableCommand is both the popup's callback and the direct path for unprotected tables.
 * Rejection and error paths reset IsTapped so another tap can be handled.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using torvivex.DAL;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Lobby;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace torvivex.Views.Lobby
{
    public partial class NewGameLobby : ContentPage
    {
        public async Task OnTapOpenGameTable()
        {
            try
            {
                if (CanOpenTable(ObjLobbyData.tableid.ToString()))
                {
                    if (ObjLobbyData.IsPassword)
                    {
                        PasswordProtectedPanel objDlg = new PasswordProtectedPanel(ObjLobbyData.Password);
                        // The popup reports its password check through this event, and the handler
                        // then decides whether to open the table.
                        objDlg.ProtectedTableCommand += OnProtectedTableCommand;
                        await PopupNavigation.Instance.PushAsync(objDlg);
                    }
                    else
                    {
                        // Unprotected tables reuse the same handler with true, so both paths open
                        // a table the same way.
                        OnProtectedTableCommand(true);
                    }

                }
                else
                {
                    // Resetting IsTapped lets the user tap again after seeing the limit message.
                    IsTapped = false;
                    await ModCommon.ClosePopupPage();
                    CustomToast.LongMessage("You can play " + ModCommon.MaxTableOpenCount + " tables at a time!!!");
                }
            }
            catch (Exception ex)
            {
                IsTapped = false;
                await ModCommon.ClosePopupPage();
                ModCommon.TraceLog("Error Lobby-Handle_ItemTapped [INNER]" + ex.Message);
            }
        }
        private async Task OnProtectedTableCommand(bool IsPasswordOK)
        {
            try
            {
                if (IsPasswordOK)
                {
                    vm.IsBusy = true;
                    // Opening is queued on the UI thread, and this method returns without waiting
                    // for it to finish.
                    Device.BeginInvokeOnMainThread(async () =>
                                {
                                    OpenMultiTable();
                                });
                }
                else
                {
                    IsTapped = false;
                    await ModCommon.ClosePopupPage();
                }
            }
            catch (Exception ex)
            {
                IsTapped = false;
                ModCommon.TraceLog("Error Lobby-OnProtectedTableCommand " + ex.Message);
            }
        }

        public bool CanOpenTable(string TableId)
        {
            try
            {
                // A table already in the active list passes even at the limit. With
                // MaxTableOpenCount 3 and 3 active tables, a listed id returns true and any other
                // id returns false.
                if (ModCommon.ActiveGameList.ContainsKey(TableId))
                {
                    return true;
                }
                else if (ModCommon.ActiveGameList.Count >= ModCommon.MaxTableOpenCount)
                {
                    return false;
                }
                return true;
            }
            catch (Exception exp)
            {
                ModCommon.TraceLog(string.Format("GameTable - SetTableLimit", exp.Message, exp.StackTrace));
            }
            // Reached only after an exception, so a failed check still allows the table to open.
            return true;
        }
    }
}
