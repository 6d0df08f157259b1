using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.LanguageHelpers
{
    /// <summary>
    /// The text shown for a resource key. The app's texts are English only; a key without a text
    /// shows as itself.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        static readonly Dictionary<string, string> English = new Dictionary<string, string>
        {
            { "TournamentFeesLbl", "Tournament Fees" },
            { "LblPayCash", "Pay Cash" },
            { "LblTournyChips", "Tournament Chips" },
            { "lblVIPPoints", "VIP Points" },
            { "LblUseTickets", "Use Tickets" },
            { "lblDeposit", "Deposit" },
            { "LblCancel", "Cancel" },
            { "lblOK", "OK" },
        };

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return "";
            return English.TryGetValue(Text, out string Translated) ? Translated : Text;
        }
    }
}
