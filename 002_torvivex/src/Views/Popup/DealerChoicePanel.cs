/*
 * Builds a popup with a title, a prompt and one button per entry of Variants, laid out in centred,
 * wrapping rows. A tapped button first awaits the closing of this popup and then raises
 * PopupCommand. Subscribers therefore react only after the close has been tried. When closing
 * fails, the error is logged and the command is still raised.
 */
using System;
using Rg.Plugins.Popup.Pages;
using torvivex.UtilityClasses;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using Xamarin.Forms;

namespace torvivex.Views.Popup
{
    /// <summary>
    /// Offered to the dealer of a Dealer Choice table: the variant picked for the hand is raised as
    /// ["DEALERCHOICESELECTEDVARIANT", variant], named as the lobby's variant buttons name it.
    /// </summary>
    public class DealerChoicePanel : PopupPage
    {
        public event PopupCommandDelegate PopupCommand;

        /// <summary>
        /// The buttons appear in this order, and each string is sent exactly as written as the
        /// command's second element.
        /// </summary>
        static readonly string[] Variants = { "Standard", "Jhandu", "Flipper", "Even", "Odd Cards", "Top Card", "Lowest Card", "AK 47", "AK 56", "All Red Cards", "All Black Cards", "Muflis", "Pair", "Joker Card", "Joker Up Down", "2X Boot", "4X Boot" };

        public DealerChoicePanel()
        {
            FlexLayout VariantButtons = new FlexLayout { Wrap = FlexWrap.Wrap, JustifyContent = FlexJustify.Center };
            foreach (string Variant in Variants)
            {
                var BtnVariant = TablePopupLayout.NewButton(Variant);
                // Each handler keeps its own Variant, because a foreach variable is a new variable
                // on every pass.
                BtnVariant.Completed += async (s, e) =>
                {
                    try
                    {
                        await TablePopupLayout.ClosePopup(this);
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error DealerChoicePanel ClosePopup " + ex.Message);
                    }
                    // This is raised after the close attempt, whether or not the close succeeded.
                    PopupCommand?.Invoke(new string[] { "DEALERCHOICESELECTEDVARIANT", Variant });
                };
                VariantButtons.Children.Add(BtnVariant);
            }
            Content = TablePopupLayout.NewPanel(TablePopupLayout.NewLabel("Dealer Choice", 20), TablePopupLayout.NewLabel("Choose the game for this hand"), VariantButtons);
        }
    }
}
