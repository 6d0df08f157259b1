using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using Plugin.SimpleAudioPlayer;
using System.Resources;
using torvivex.UtilityClasses;
using torvivex.Models;
using Rg.Plugins.Popup.Services;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {


        #region Protected Methods

        protected async Task All_PopupCommand(string[] objCommandParameter)
        {
            try
            {
                // An index past the array's end, or a failed conversion inside a case, goes to the
                // outer catch, which logs it and returns. Only SEATONTABLE and ICMDECLINED have
                // their own inner handlers.
                switch (objCommandParameter[0])
                {
                    case "CREDIT":
                        // Two commands go out in one send. RELOADCREDIT carries the email,
                        // objCommandParameter[2] and the table id. BACK then reuses {0} and {2}
                        // from the same argument list, giving the email and the table id.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("RELOADCREDIT\t{0}\t{1}\t{2}\n" + "BACK\t{0}\t{2}\n", App.objMainUserViewModel.UserEmail, objCommandParameter[2], objGameTablesViewModel.tableid));
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("CREDITINFO\n"));
                        break;

                    case "EMOJI":
                        {
                            // With emoticons disabled, nothing is sent and only a toast is shown.
                            if (!SettingsImplementationChanges.DisableEmoticons)
                            {
                                // An emoji tagged ISOWNEMOJI is sent without checking or
                                // restarting the send-rate timer.
                                if (objCommandParameter[3] == "ISOWNEMOJI")
                                {
                                    if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                                    {
                                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("EMOJI\t{0}\t{1}\t{2}\n", App.objMainUserViewModel.UserEmail, objCommandParameter[1], objCommandParameter[2]));
                                    }
                                    break;
                                }
                                else
                                {
                                    // Other emojis are throttled: a send is allowed only after the
                                    // emoji timer has ended. The timer restarts even when the send
                                    // command is null, so the user must still wait before the next
                                    // try.
                                    if (objGameTablesViewModel.IsEmojiTimerEnds)
                                    {
                                        if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                                        {
                                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("EMOJI\t{0}\t{1}\t{2}\n", App.objMainUserViewModel.UserEmail, objCommandParameter[1], objCommandParameter[2]));
                                        }
                                        objGameTablesViewModel.StartEmojiTimer();
                                    }
                                    else
                                        CustomToast.ShortMessage("Please wait...!\nEmoji can not send so frequently");
                                    break;
                                }
                            }
                            else
                                CustomToast.ShortMessage("Emoticons Disable.");

                        }
                        // This break is reached only when emoticons are disabled, since both inner
                        // branches leave the switch by their own break.
                        break;

                    case "ADDON":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("ADDONCHIPS\tY\n"));
                        break;

                    // REBUYBREAK and REBUYBREAK1 send the same REBUYOK line ending in 1, while
                    // REBUYBREAK2 sends one ending in 2.
                    case "REBUYBREAK":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("REBUYOK\tY\t1\n"));
                        break;

                    case "REBUYBREAK1":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("REBUYOK\tY\t1\n"));
                        break;
                    case "REBUYBREAK2":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("REBUYOK\tY\t2\n"));
                        break;

                    case "AUTHORISEPLAYER":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("AUTHORISEPLAYER\t{0}\t{1}\t{2}\n", objCommandParameter[1], objCommandParameter[2], objCommandParameter[3]));
                        break;

                    case "ISAUTHORISED":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("ISAUTHORISED\n"));
                        break;

                    case "AUTHORISETABLE":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("AUTHORISETABLE\t{0}\n", objCommandParameter[1]));
                        break;
                    case "ISHOSTACCEPT":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("ISHOSTACCEPT\t{0}\n", objCommandParameter[1]));
                        //Authorized player count refresh
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("AUTHCOUNT\n"));
                        break;
                    case "ISHOSTREJECT":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("ISHOSTREJECT\t{0}\n", objCommandParameter[1]));
                        //Authorized player count refresh
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("AUTHCOUNT\n"));
                        break;

                    case "AUTOMUCK":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("AUTOMUCK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objCommandParameter[1]));
                        break;

                    case "SEATONTABLE":
                        try
                        {
                            // UNRESERVE, LOGIN and the settings commands are sent, in this order,
                            // only when the table's send command exists. CREDITINFO is sent either
                            // way.
                            if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                            {
                                // The seat in objCommandParameter[3] is released before LOGIN
                                // names the same seat. LOGIN carries nine fields: the email, that
                                // seat, objCommandParameter[2], and the table's game id, table id,
                                // money type, min and max stake and min limit.
                                objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("UNRESERVE\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objCommandParameter[3]));
                                objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("LOGIN\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\n", App.objMainUserViewModel.UserEmail, objCommandParameter[3], objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, objCommandParameter[2], objGameTablesViewModel.MoneyType, objGameTablesViewModel.MinStake, objGameTablesViewModel.MaxStake, objGameTablesViewModel.MinLimit));
                                // Right after login, auto-post-blind is turned on and the table
                                // settings popup's current AUTOMUCK value is sent.
                                objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("AUTOPOSTBLINDON\t{0}\n" + "AUTOMUCK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, ObjTableSettingPopup.AUTOMUCK.ToString()));
                            }
                            App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("CREDITINFO\n"));
                        }
                        catch (Exception ex)
                        {
                            // This inner catch logs the command name and leaves the switch, so a
                            // failure here never reaches the outer handler.
                            ModCommon.TraceLog(String.Format("ERROR CMD {0} : {1} STACK STRACE : {2} ", objCommandParameter[0], ex.Message, ex.StackTrace));
                        }
                        break;

                    case "CLOSECREDITPOPUP":
                        // The reservation for objCommandParameter[2] is released only when
                        // MySeatNo is zero or less. With a positive seat number, nothing is sent.
                        if (objGameTablesViewModel.MySeatNo <= 0)
                        {
                            if (objGameTablesViewModel.objAsyncSocketClient.SendCommand != null)
                            {
                                objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("UNRESERVE\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objCommandParameter[2]));
                            }
                        }
                        break;

                    case "EXITTABLE":
                        // EXITTABLE and CLOSETABLE both go through OnCloseTapped and behave the
                        // same.
                        OnCloseTapped();
                        break;

                    case "CLOSETABLE":
                        OnCloseTapped();
                        break;
                    case "DEALERCHOICESELECTEDVARIANT":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("DEALERCHOICE\t" + objCommandParameter[1] + "\n"));
                        break;

                    case "ICMACCEPT":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("ICMACCEPT\ttrue\n"));
                        break;

                    case "ICMDECLINED":
                        // ICMDECLINED and ICM false go out in one send before IsReadyToDeal is
                        // cleared. A failure while clearing it is logged and does not undo the
                        // commands already sent.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(String.Format("ICMDECLINED\tfalse\nICM\tfalse\n"));
                        try
                        {
                            if (this.slideUp != null)
                            {
                                this.slideUp.IsReadyToDeal = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog(String.Format("ERROR ICMDECLINED MESSAGE : {0} STACK STRACE : {1} ", ex.Message, ex.StackTrace));
                        }
                        break;
                    case "LIKEHANDDATA":
                        // objCommandParameter[1] must parse as an integer and
                        // objCommandParameter[2] as a boolean such as "True". Otherwise the outer
                        // catch logs the error and OnLikedHandTaped is not called.
                        this.OnLikedHandTaped(Convert.ToInt32(objCommandParameter[1]), Convert.ToBoolean(objCommandParameter[2]));
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("ERROR AT {0} MESSAGE : {1} STACK STRACE : {2} ", "All_PopupCommand", ex.Message, ex.StackTrace));
            }
        }

        #endregion

        #region Public Methods

        public async Task ONBackStateChanged(bool isSitoutSate)
        {
            try
            {
                // The panel type is read before the code below changes it. So the SITBACK notice
                // to seat 0 goes out, and isStandup is cleared, only when the sit-back panel was
                // showing on entry.
                if (ActionControl.ControlPNLType == GameActionPanel.SITBACKPANEL)
                {
                    objBaseGameTable?.NotifyPlayerControl(0, "SITBACK", new string[] { "" });
                    objGameTablesViewModel.isStandup = false;
                }
                if (isSitoutSate)
                {
                    objBaseGameTableAction?.NotifyPlayerControl(0, "HIDECONTROL", new string[] { "" });
                    ActionControl.IsPlayerSitout = true;
                    ActionControl.ControlPNLType = GameActionPanel.IAMBACKPANEL;
                }
                else
                {
                    ActionControl.IsPlayerSitout = false;
                    ActionControl.ControlPNLType = GameActionPanel.HIDEPANEL;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ONBackStateChanged " + ex.Message + ex.StackTrace);
            }
        }

        #endregion
    }
}
