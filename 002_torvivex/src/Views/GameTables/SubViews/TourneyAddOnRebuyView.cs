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
        readonly SubmitImage BtnAction = new SubmitImage { RegularSource = "BtnBlank", WidthRequest = 120, HeightRequest = 45 };
        string ActionCommand;

        public TourneyAddOnRebuyView()
        {
            BtnAction.Completed += (s, e) =>
            {
                PopupCommand?.Invoke(new string[] { ActionCommand });
                ClosePopup();
            };
            SubmitImage BtnClose = new SubmitImage { RegularSource = "BtnBlank", LabelText = "Close", WidthRequest = 120, HeightRequest = 45 };
            BtnClose.Completed += (s, e) => ClosePopup();
            Content = new StackLayout
            {
                BackgroundColor = Color.FromHex("#E6101010"),
                Padding = 20,
                Spacing = 10,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    InfoRows,
                    new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Children = { BtnAction, BtnClose } }
                }
            };
        }

        public void LoadTourneyAddonRebuyInfo(TournamentRebuyAddOnData ObjData)
        {
            try
            {
                InfoRows.Children.Clear();
                InfoRows.Children.Add(NewLabel(ObjData.HeaderText, 20));
                if (ObjData.HeaderText == "Add on")
                {
                    ActionCommand = "ADDON";
                    InfoRows.Children.Add(NewLabel("Add-on Chips : " + ObjData.AddOnChips, 16));
                    InfoRows.Children.Add(NewLabel("Add-on Amount : " + ObjData.AddOnAmount, 16));
                }
                else
                {
                    ActionCommand = "REBUYBREAK";
                    InfoRows.Children.Add(NewLabel("Eligible Balance : " + ObjData.EligibleBalance, 16));
                    InfoRows.Children.Add(NewLabel("Rebuy Cost : " + ObjData.RubuyCost, 16));
                    InfoRows.Children.Add(NewLabel("Chips To Be Added : " + ObjData.ChipsToAdded, 16));
                    InfoRows.Children.Add(NewLabel("Total Rebuys : " + ObjData.TotalRebuys, 16));
                }
                InfoRows.Children.Add(NewLabel("Time : " + ObjData.TotalTime, 16));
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
                this.Animate("HIDEADDONREBUYPANEL", new Animation(v => { this.IsVisible = false; }, 0, 1), 1, 1, Easing.Linear);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TourneyAddOnRebuyView ClosePopup " + ex.Message);
            }
        }

        static Label NewLabel(string Text, double FontSize) => new Label { Text = Text, TextColor = Color.White, FontSize = FontSize, HorizontalTextAlignment = TextAlignment.Center };
    }
}
