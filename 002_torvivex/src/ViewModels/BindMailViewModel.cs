/*
 * Runs the two-step e-mail binding: the send command posts the typed address so the server can
 * mail a code, and the verify method posts the address together with the code. Both calls build
 * the filter from the signed-in player's skin and login held on the app-wide user view model, and
 * parse the reply as a WebApiResult. Problems are reported by toast or only logged. Verifying
 * needs only both fields filled; it does not check that a code was sent in this session.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;
using Xamarin.Forms;

namespace torvivex.ViewModels
{
    /// <summary>
    /// Binds an e-mail address to the player's account: SendEmailOTPEmailBinding sends a
    /// verification code to RegUserEmailId, OnVerifyAndBindMail checks EmailOTP against it.
    /// </summary>
    public class BindMailViewModel : ChangePropertyClass
    {
        /// <summary>
        /// Asks the page to show or hide a loader by name: "SENDEMAILOTP" while the code is being
        /// sent, "EMAILVERIFIED" once the address is verified.
        /// </summary>
        public event Action<string, bool> ShowHideRegistrationLoader;

        bool _IsEmailNotbind;
        public bool IsEmailNotbind { get => _IsEmailNotbind; set => SetProperty(ref _IsEmailNotbind, value); }

        string _RegUserEmailId;
        public string RegUserEmailId { get => _RegUserEmailId; set => SetProperty(ref _RegUserEmailId, value); }

        string _EmailOTP;
        public string EmailOTP { get => _EmailOTP; set => SetProperty(ref _EmailOTP, value); }

        public ICommand SendEmailOTPEmailBinding { get; }

        public BindMailViewModel()
        {
            // SendEmailOTP catches its own errors, so the async lambda never throws into the
            // command.
            SendEmailOTPEmailBinding = new Command(async () => await SendEmailOTP());
        }

        async Task SendEmailOTP()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(RegUserEmailId))
                {
                    // Returning here still runs the finally block, which sends a hide for a loader
                    // that was never shown.
                    CustomToast.ShortMessage("Please enter your e-mail address.");
                    return;
                }
                ShowHideRegistrationLoader?.Invoke("SENDEMAILOTP", true);
                // PlayerName is the signed-in player's login, while EmailId is the address to
                // bind, trimmed of surrounding spaces.
                EmailBindingFilter ObjFilter = new EmailBindingFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    PlayerName = App.objMainUserViewModel.UserEmail,
                    EmailId = RegUserEmailId.Trim()
                };
                string res = await WebServiceCall.GetDataFromAPI("SendEmailOTP", ObjFilter);
                WebApiResult ObjResult = JsonConvert.DeserializeObject<WebApiResult>(res);
                // The server's message is shown whatever the status, success or failure.
                CustomToast.ShortMessage(ObjResult.Message);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error BindMailViewModel-SendEmailOTP " + ex.Message);
            }
            finally
            {
                // Runs on every exit, including the validation return and exceptions, so the send
                // loader is always hidden again.
                ShowHideRegistrationLoader?.Invoke("SENDEMAILOTP", false);
            }
        }

        /// <summary>
        /// Verifies the typed code for the typed address; once the server accepts it the player's
        /// e-mail counts as verified and the page shows "Email Verified!!".
        /// </summary>
        public async void OnVerifyAndBindMail()
        {
            try
            {
                // The address is checked before the code, so when both are empty only the address
                // message shows, and no server call is made.
                if (string.IsNullOrWhiteSpace(RegUserEmailId))
                {
                    CustomToast.ShortMessage("Please enter your e-mail address.");
                    return;
                }
                if (string.IsNullOrWhiteSpace(EmailOTP))
                {
                    CustomToast.ShortMessage("Please enter the verification code.");
                    return;
                }
                EmailBindingFilter ObjFilter = new EmailBindingFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    PlayerName = App.objMainUserViewModel.UserEmail,
                    EmailId = RegUserEmailId.Trim(),
                    OTP = EmailOTP.Trim()
                };
                // The same filter as the send step, plus the trimmed code.
                string res = await WebServiceCall.GetDataFromAPI("VerifyEmailOTP", ObjFilter);
                WebApiResult ObjResult = JsonConvert.DeserializeObject<WebApiResult>(res);
                // Only status 1 counts as success; any other status shows the server's message and
                // leaves both flags unchanged.
                if (ObjResult.Status == 1)
                {
                    // The flag lives on the app-wide user view model, so it outlasts this view
                    // model.
                    App.objMainUserViewModel.IsEmailVerified = true;
                    IsEmailNotbind = false;
                    ShowHideRegistrationLoader?.Invoke("EMAILVERIFIED", true);
                }
                else
                {
                    CustomToast.ShortMessage(ObjResult.Message);
                }
            }
            catch (Exception ex)
            {
                // Network and parsing failures are only logged; the player gets no toast.
                ModCommon.TraceLog("Error BindMailViewModel-OnVerifyAndBindMail " + ex.Message);
            }
        }
    }
}
