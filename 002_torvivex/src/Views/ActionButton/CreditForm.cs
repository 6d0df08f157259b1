using System;
using System.Globalization;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// Buy-in / top-up popup. Shows the table limits and the available credit, takes an amount
    /// (the minimum by default) and reports through PopupCommand:
    /// ["SEATONTABLE", "", amount, seat] when buying in at a reserved seat (IsSitOnTable),
    /// ["CREDIT", "", amount] for a top-up, ["CLOSECREDITPOPUP", "", seat] when closed without OK.
    /// </summary>
    public class CreditForm : PopupPage
    {
        public event PopupCommandDelegate PopupCommand;

        readonly AskCreditData ObjCreditData;
        readonly bool IsSitOnTable;
        readonly Entry AmountEntry;

        public CreditForm(AskCreditData ObjCredit, bool IsSitOnTable)
        {
            ObjCreditData = ObjCredit;
            this.IsSitOnTable = IsSitOnTable;
            CloseWhenBackgroundIsClicked = false;
            AmountEntry = new Entry { Keyboard = Keyboard.Numeric, Text = ObjCreditData.Min_Limit.ToString(CultureInfo.InvariantCulture), TextColor = Color.White, WidthRequest = 200, HorizontalOptions = LayoutOptions.Center };
            SubmitImage BtnOK = TablePopupLayout.NewButton("OK");
            BtnOK.Completed += async (s, e) => await OnBtnOK();
            SubmitImage BtnClose = TablePopupLayout.NewButton("Close");
            BtnClose.Completed += async (s, e) => await OnBtnClose();
            Content = TablePopupLayout.NewPanel(
                TablePopupLayout.NewLabel(IsSitOnTable ? "Buy In" : "Top Up", 20),
                TablePopupLayout.NewLabel("Minimum : " + ObjCreditData.Min_Limit),
                TablePopupLayout.NewLabel("Maximum : " + ObjCreditData.Max_Limit),
                TablePopupLayout.NewLabel("Available Credit : " + ObjCreditData.Credit),
                TablePopupLayout.NewLabel("Table Credit : " + ObjCreditData.TableCredit),
                TablePopupLayout.NewLabel("Big Blind : " + ObjCreditData.BigBlind),
                AmountEntry,
                TablePopupLayout.NewButtonRow(BtnOK, BtnClose));
        }

        /// <summary>
        /// Refuses an amount that is not a number, outside [Min_Limit, Max_Limit] or above the
        /// available credit; otherwise closes and sends the buy-in or top-up.
        /// </summary>
        async Task OnBtnOK()
        {
            try
            {
                if (!double.TryParse(AmountEntry.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double Amount) || Amount < ObjCreditData.Min_Limit || Amount > ObjCreditData.Max_Limit)
                {
                    CustomToast.ShortMessage("Amount must be between " + ObjCreditData.Min_Limit + " and " + ObjCreditData.Max_Limit);
                    return;
                }
                if (Amount > ObjCreditData.Credit)
                {
                    CustomToast.ShortMessage("Not enough balance");
                    return;
                }
                await TablePopupLayout.ClosePopup(this);
                string StrAmount = Amount.ToString(CultureInfo.InvariantCulture);
                if (IsSitOnTable)
                    PopupCommand?.Invoke(new string[] { "SEATONTABLE", "", StrAmount, ObjCreditData.SeatNo.ToString() });
                else
                    PopupCommand?.Invoke(new string[] { "CREDIT", "", StrAmount });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CreditForm OnBtnOK " + ex.Message);
            }
        }

        async Task OnBtnClose()
        {
            try
            {
                await TablePopupLayout.ClosePopup(this);
                PopupCommand?.Invoke(new string[] { "CLOSECREDITPOPUP", "", ObjCreditData.SeatNo.ToString() });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CreditForm OnBtnClose " + ex.Message);
            }
        }

        /// <summary>
        /// Hardware back works like the Close button.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _ = OnBtnClose();
            return true;
        }
    }
}
