/*
 * XAML markup extension that turns a key into display text. XAML sets Text and then calls
 * ProvideValue, which looks the key up in one static dictionary shared by every instance; only
 * English texts exist, and the lookup uses the dictionary's default, case-sensitive string
 * comparison.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.LanguageHelpers
{
    /// <summary>
    /// {i18n:Translate Text=key}: the English text of a key of the app's pages. A key without a
    /// text is shown as it is.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension
    {
        /// <summary>
        /// Keys must be unique: a repeated key makes the initializer's Add throw when the type is
        /// first used; repeated texts such as "Yes" are fine.
        /// </summary>
        static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "LblBack", "Back" },
            { "lblSaveButton", "Save" },
            { "EmailAddressP", "Email Address" },
            { "lblVerificationCode", "Verification Code" },
            { "lblVerify", "Verify" },
            { "lblSendFeedbkheader", "Send Feedback" },
            { "BugLbl", "Bug" },
            { "SuggestionLbl", "Suggestion" },
            { "lblFeedBackText", "Write your feedback here (up to 100 characters)" },
            { "lblFeddbkRcrd", "Feedback Records" },
            { "lblSend", "Send" },
            { "lblchatheader", "Chat Settings" },
            { "lblDealerchat", "Dealer Chat Color" },
            { "lblPlayerchat", "Player Chat Color" },
            { "lblWinText", "Winning Text Color" },
            { "lblfontsize", "Font Size" },
            { "lblDisableEmo", "Disable Emoticons" },
            { "TournamentFeesLbl", "Tournament Fees" },
            { "LblPayCash", "Pay Cash" },
            { "LblTournyChips", "Tournament Chips" },
            { "lblVIPPoints", "VIP Points" },
            { "LblUseTickets", "Use Tickets" },
            { "lblDeposit", "Deposit" },
            { "LblCancel", "Cancel" },
            { "lblOK", "OK" },
            { "lblConfirmationBodyMsg", "Are you sure?" },
            { "lblYes", "Yes" },
            { "lblNo", "No" },
            { "lblPopupNote", "Cancel Payment" },
            { "lblPaymentPopupBodyMsg", "Do you want to cancel this payment?" },
            { "lblPaymentPopupCloseYes", "Yes" },
            { "lblPaymentPopupCloseNo", "No" },
            { "lblWithdrawConfirmHeader", "Withdraw Confirmation" },
            { "lblBtnConfirm", "Confirm" },
            { "lblKycPopup", "Upload KYC Documents" },
            { "lblPanNo", "PAN Card Number" },
            { "lblAdharNo", "Aadhar Card Number" },
            { "lblFirstName", "First Name" },
            { "lblLastName", "Last Name" },
            { "LblSubmitButton", "Submit" },
        };

        /// <summary>
        /// [ContentProperty] names Text as the property a bare value in the markup sets.
        /// </summary>
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // No key yields an empty string rather than null.
            if (Text == null)
                return "";
            // For example "lblOK" gives "OK", but "lblok" matches no key since case counts, and
            // comes back unchanged.
            return Texts.TryGetValue(Text, out string Translation) ? Translation : Text;
        }
    }
}
