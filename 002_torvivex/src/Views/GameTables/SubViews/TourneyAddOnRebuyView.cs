/*
 * The panel is reused. LoadTourneyAddonRebuyInfo clears and refills the rows and sets both
 * ActionCommand and the button label from the same data, so it must run before the action button
 * is tapped. The action button raises the stored command, then hides the panel; Close only hides
 * it. Nothing here sets IsVisible back to true, so the owner shows the panel again.
 */
using System;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    /// <summary>
    /// Tournament break panel offering an add-on (raises ["ADDON"]) or a rebuy (raises
    /// ["REBUYBREAK"]), chosen by the data's HeaderText ("Add on" or "Rebuy").
    /// </summary>
    public class TourneyAddOnRebuyView : ContentView
    {
        public event PopupCommandDelegate PopupCommand;

        readonly StackLayout InfoRows = new StackLayout { Spacing = 4 };
        /// <summary>
        /// No label is given at creation; each load sets it to the data's HeaderText.
        /// </summary>
        readonly SubmitImage BtnAction = TablePopupLayout.NewButton(null);
        /// <summary>
        /// This stays null until the first load, so a tap before any load raises a one-field array
        /// holding null.
        /// </summary>
        string ActionCommand;

        public TourneyAddOnRebuyView()
        {
            BtnAction.Completed += (s, e) =>
            {
                // The command goes out before the panel hides, and ClosePopup catches its own
                // errors, so the hide always follows the raise.
                PopupCommand?.Invoke(new string[] { ActionCommand });
                ClosePopup();
            };
            SubmitImage BtnClose = TablePopupLayout.NewButton("Close");
            BtnClose.Completed += (s, e) => ClosePopup();
            Content = TablePopupLayout.NewPanel(InfoRows, TablePopupLayout.NewButtonRow(BtnAction, BtnClose));
        }

        public void LoadTourneyAddonRebuyInfo(TournamentRebuyAddOnData ObjData)
        {
            try
            {
                InfoRows.Children.Clear();
                InfoRows.Children.Add(TablePopupLayout.NewLabel(ObjData.HeaderText, 20));
                // The comparison is exact and case-sensitive: any other HeaderText, not only
                // "Rebuy", takes the rebuy branch and the REBUYBREAK command.
                if (ObjData.HeaderText == "Add on")
                {
                    ActionCommand = "ADDON";
                    InfoRows.Children.Add(TablePopupLayout.NewLabel("Add-on Chips : " + ObjData.AddOnChips, 16));
                    InfoRows.Children.Add(TablePopupLayout.NewLabel("Add-on Amount : " + ObjData.AddOnAmount, 16));
                }
                else
                {
                    ActionCommand = "REBUYBREAK";
                    InfoRows.Children.Add(TablePopupLayout.NewLabel("Eligible Balance : " + ObjData.EligibleBalance, 16));
                    InfoRows.Children.Add(TablePopupLayout.NewLabel("Rebuy Cost : " + ObjData.RubuyCost, 16));
                    InfoRows.Children.Add(TablePopupLayout.NewLabel("Chips To Be Added : " + ObjData.ChipsToAdded, 16));
                    InfoRows.Children.Add(TablePopupLayout.NewLabel("Total Rebuys : " + ObjData.TotalRebuys, 16));
                }
                // This is added after both branches, so the time row is always last.
                InfoRows.Children.Add(TablePopupLayout.NewLabel("Time : " + ObjData.TotalTime, 16));
                BtnAction.LabelText = ObjData.HeaderText;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TourneyAddOnRebuyView LoadTourneyAddonRebuyInfo " + ex.Message);
            }
        }

        public void ClosePopup()
        {
            try
            {
                // Hiding goes through a one-millisecond Animate call named HIDEADDONREBUYPANEL
                // instead of setting IsVisible directly; its callback sets IsVisible to false.
                this.Animate("HIDEADDONREBUYPANEL", new Animation(v => { this.IsVisible = false; }, 0, 1), 1, 1, Easing.Linear);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TourneyAddOnRebuyView ClosePopup " + ex.Message);
            }
        }
    }
}
