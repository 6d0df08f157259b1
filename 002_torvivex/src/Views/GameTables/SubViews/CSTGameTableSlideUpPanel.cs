using System;
using torvivex.NativeControls;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    /// <summary>
    /// Panel that slides up from the bottom of the table. On a tournament table it shows the rebuy
    /// and add-on chips with a double-rebuy choice (IsRebuy2) and, once ICM is offered, the
    /// ready-to-deal choice with the count of players ready. Hand History and Settings hide it and
    /// raise OnMenuClicked ("HANDHISTORY", "SETTINGS"). The close icon hides it and raises
    /// OnCloseSlideUp.
    /// </summary>
    public class CSTGameTableSlideUpPanel : ContentView
    {
        public event SlideUpMenuCloseEvent OnCloseSlideUp;
        public event GameTableMenuClickEvent OnMenuClicked;

        readonly Label RebuyLabel = NewLabel("");
        readonly Label AddonLabel = NewLabel("");
        readonly CSTCheckBox Rebuy2CheckBox = NewCheckBox("Double Rebuy");
        readonly CSTCheckBox ReadyToDealCheckBox = NewCheckBox("Ready to Deal");
        readonly Label DealCountLabel = NewLabel("");
        readonly StackLayout DealLayout;

        /// <summary>
        /// True when the player chose a double rebuy.
        /// </summary>
        public bool IsRebuy2 => Rebuy2CheckBox.IsChecked;

        public bool IsReadyToDeal
        {
            get => ReadyToDealCheckBox.IsChecked;
            set => ReadyToDealCheckBox.IsChecked = value;
        }

        public CSTGameTableSlideUpPanel(bool IsRITTable, bool IsTourney)
        {
            var CloseIcon = new Image { Source = "PopupClose.png", WidthRequest = 36, HeightRequest = 36, HorizontalOptions = LayoutOptions.End };
            var CloseTap = new TapGestureRecognizer();
            CloseTap.Tapped += (s, e) => CloseSlideUp();
            CloseIcon.GestureRecognizers.Add(CloseTap);

            RebuyLabel.IsVisible = false;
            AddonLabel.IsVisible = false;
            Rebuy2CheckBox.IsVisible = false;
            DealLayout = new StackLayout { IsVisible = false, Children = { ReadyToDealCheckBox, DealCountLabel } };

            var RITLabel = NewLabel("Run It Twice table");
            RITLabel.IsVisible = IsRITTable;
            var TourneyLayout = new StackLayout { IsVisible = IsTourney, Children = { RebuyLabel, Rebuy2CheckBox, AddonLabel, DealLayout } };

            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.End,
                BackgroundColor = Color.FromHex("#E6191919"),
                Padding = new Thickness(16, 8),
                Children = { CloseIcon, NewMenuButton("Hand History", "HANDHISTORY"), NewMenuButton("Settings", "SETTINGS"), RITLabel, TourneyLayout }
            };
        }

        /// <summary>
        /// Shows the rebuy choices only when the tournament gives rebuy chips, and the add-on only
        /// when it gives add-on chips.
        /// </summary>
        public void ADDONREBUY_Validations(int ReBuyChips, int AddonChips)
        {
            try
            {
                RebuyLabel.Text = $"Rebuy chips: {ReBuyChips}";
                RebuyLabel.IsVisible = ReBuyChips > 0;
                Rebuy2CheckBox.IsVisible = ReBuyChips > 0;
                AddonLabel.Text = $"Add-on chips: {AddonChips}";
                AddonLabel.IsVisible = AddonChips > 0;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTGameTableSlideUpPanel ADDONREBUY_Validations " + ex.Message);
            }
        }

        public void EnableDealOption()
        {
            DealLayout.IsVisible = true;
        }

        /// <summary>
        /// Field 1 of ICMAGREEDCOUNT is the number of players ready to deal.
        /// </summary>
        public void SetDealCount(string[] objCommandDetails)
        {
            try
            {
                DealCountLabel.Text = $"Players ready to deal: {objCommandDetails[1]}";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTGameTableSlideUpPanel SetDealCount " + ex.Message);
            }
        }

        void CloseSlideUp()
        {
            IsVisible = false;
            OnCloseSlideUp?.Invoke();
        }

        SubmitImage NewMenuButton(string Text, string ActionType)
        {
            SubmitImage MenuButton = TablePopupLayout.NewButton(Text);
            MenuButton.Completed += (s, e) =>
            {
                IsVisible = false;
                OnMenuClicked?.Invoke(ActionType);
            };
            return MenuButton;
        }

        static Label NewLabel(string Text)
        {
            return new Label { Text = Text, TextColor = Color.White };
        }

        static CSTCheckBox NewCheckBox(string Text)
        {
            return new CSTCheckBox { CheckText = Text, ChackedImageSource = "Check_On.png", UnCheckedImageSource = "Check_Off.png" };
        }
    }
}
