/*
 * The popup edits a copy of the chat settings: its own view model and a local emoticon flag. The
 * constructor seeds both from SettingsImplementationChanges, subscribes to the pickers' events and
 * closes every picker. A picker's choice is written to the view model and that picker closes.
 * Reset loads the defaults into the copy only. Save writes all five values back and closes. Back
 * and ✕ only close, so unsaved edits are lost.
 */
using System;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Profile;
using torvivex.Views.ActionButton;
using torvivex.Views.Menu;
using Xamarin.Forms;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace torvivex.Views.Profile
{
    /// <summary>
    /// The table chat's settings: dealer, player and winning-text colours, font size and disabled
    /// emoticons. A row's box or arrow opens its picker; Save keeps the choices in
    /// SettingsImplementationChanges, Back and ✕ drop them, the reset icon brings back the defaults.
    /// </summary>
    public partial class ChatSettingPopup
    {
        /// <summary>
        /// The constructor uses these fields only after InitializeComponent, which has to assign
        /// them first; before that they are null.
        /// </summary>
        Label lblchatheader;
        Image ImgClosePopup;
        Label lblDealerchat;
        RoundedBox DealerChatPicker;
        Label lblPlayerchat;
        RoundedBox PlayerChatPicker;
        Label lblWinText;
        RoundedBox WinningTextPicker;
        Label lblfontsize;
        RoundedBox FontSizePicker;
        Image Uncheck;
        Image Check;
        Label lblDisableEmo;
        DealerColorPicker ColorPickerSlide1;
        PlayerColorPicker ColorPickerSlide2;
        WinningTextColorPicker ColorPickerSlide3;
        FontSizeSlide FontSizeSLide;
        Image ImgFooterBG;
        SubmitImage LblBack;
        SubmitImage lblSaveButton;

        /// <summary>
        /// This view model is separate from the pickers' own view models, so their choices reach it
        /// only through the command events.
        /// </summary>
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();
        /// <summary>
        /// This is the unsaved emoticon choice; SettingsImplementationChanges.DisableEmoticons
        /// changes only on Save.
        /// </summary>
        bool IsDisableEmoticons;

        public ChatSettingPopup()
        {
            // The binding context is set before InitializeComponent builds the view.
            BindingContext = vm;
            InitializeComponent();
            // The subscriptions need the pickers, so they come after InitializeComponent.
            ColorPickerSlide1.DealerColorCommand += OnDealerColorCommand;
            ColorPickerSlide2.PlayerColorCommand += OnPlayerColorCommand;
            ColorPickerSlide3.WinningTextColorCommand += OnWinningTextColorCommand;
            // Seeding from the saved values means reopening the popup shows the last saved
            // choices.
            vm.SelectedDealerColor = SettingsImplementationChanges.DealerChatColor;
            vm.SelectedPlayerColor = SettingsImplementationChanges.PlayerChatColor;
            vm.SelectedWinningTextColor = SettingsImplementationChanges.WinningTextColor;
            vm.ChatFontSizeText = SettingsImplementationChanges.ChatFontSize;
            // The font size slide is told the size directly, here and on reset.
            FontSizeSLide.FontSizeViewLoad(vm.ChatFontSizeText);
            IsDisableEmoticons = SettingsImplementationChanges.DisableEmoticons;
            ShowDisableEmo();
            // Every picker starts closed.
            HideAllSlides(this, EventArgs.Empty);
        }

        #region ----------------------------- Pickers ---------------------------------------------
        void HideAllSlides(object sender, EventArgs e)
        {
            ColorPickerSlide1.IsVisible = false;
            ColorPickerSlide2.IsVisible = false;
            ColorPickerSlide3.IsVisible = false;
            FontSizeSLide.IsVisible = false;
        }

        /// <summary>
        /// Opens a picker, the others closing; a second tap on its row closes it again.
        /// </summary>
        void ToggleSlide(View Slide)
        {
            // The state is read before HideAllSlides runs. Otherwise it would always be false, and
            // a second tap would reopen the picker instead of closing it.
            bool IsShow = !Slide.IsVisible;
            HideAllSlides(this, EventArgs.Empty);
            Slide.IsVisible = IsShow;
        }

        void OnDealerChatPicker(object sender, EventArgs e) => ToggleSlide(ColorPickerSlide1);

        void OnPlayerChatPicker(object sender, EventArgs e) => ToggleSlide(ColorPickerSlide2);

        void OnWinningTextPicker(object sender, EventArgs e) => ToggleSlide(ColorPickerSlide3);

        void OnFontSizePicker(object sender, EventArgs e) => ToggleSlide(FontSizeSLide);

        void OnDealerColorCommand(object objCommandParameter)
        {
            // The parameter is cast to string, so a value of another type throws
            // InvalidCastException.
            vm.SelectedDealerColor = (string)objCommandParameter;
            ColorPickerSlide1.IsVisible = false;
        }

        void OnPlayerColorCommand(object objCommandParameter)
        {
            vm.SelectedPlayerColor = (string)objCommandParameter;
            ColorPickerSlide2.IsVisible = false;
        }

        void OnWinningTextColorCommand(object objCommandParameter)
        {
            vm.SelectedWinningTextColor = (string)objCommandParameter;
            ColorPickerSlide3.IsVisible = false;
        }

        void OnFontSizeCommand(object objCommandParameter)
        {
            // This follows the colour handlers: the size is stored in the view model and the slide
            // closes.
            vm.ChatFontSizeText = (string)objCommandParameter;
            FontSizeSLide.IsVisible = false;
        }
        #endregion

        #region ----------------------------- Settings --------------------------------------------
        void OnDisableEmo(object sender, EventArgs e)
        {
            IsDisableEmoticons = !IsDisableEmoticons;
            ShowDisableEmo();
        }

        /// <summary>
        /// The ticked box (CheckBox2) shows while emoticons are disabled, the empty one otherwise.
        /// </summary>
        void ShowDisableEmo()
        {
            Check.IsVisible = IsDisableEmoticons;
            Uncheck.IsVisible = !IsDisableEmoticons;
        }

        /// <summary>
        /// Only the edited copy changes. Back after Reset keeps the old saved settings.
        /// </summary>
        void ResetSetting(object sender, EventArgs e)
        {
            vm.SelectedDealerColor = SettingsImplementationChanges.DefaultDealerChatColor;
            vm.SelectedPlayerColor = SettingsImplementationChanges.DefaultPlayerChatColor;
            vm.SelectedWinningTextColor = SettingsImplementationChanges.DefaultWinningTextColor;
            vm.ChatFontSizeText = SettingsImplementationChanges.DefaultChatFontSize;
            FontSizeSLide.FontSizeViewLoad(vm.ChatFontSizeText);
            // Emoticons return to enabled; this default is false here rather than a value read
            // from SettingsImplementationChanges.
            IsDisableEmoticons = false;
            ShowDisableEmo();
            HideAllSlides(this, EventArgs.Empty);
        }

        void Handle_TouchCompleted(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                // The five values are written in order before the popup closes. If an exception
                // stops this, it is logged, the values already written stay saved, and the popup
                // stays open.
                SettingsImplementationChanges.DealerChatColor = vm.SelectedDealerColor;
                SettingsImplementationChanges.PlayerChatColor = vm.SelectedPlayerColor;
                SettingsImplementationChanges.WinningTextColor = vm.SelectedWinningTextColor;
                SettingsImplementationChanges.ChatFontSize = vm.ChatFontSizeText;
                SettingsImplementationChanges.DisableEmoticons = IsDisableEmoticons;
                ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ChatSettingPopup Handle_TouchCompleted " + ex.Message);
            }
        }
        #endregion

        #region ----------------------------- Closing ---------------------------------------------
        /// <summary>
        /// Closing without writing discards every edit.
        /// </summary>
        void CancelHandle_TouchCompleted(VisualElement sender, TouchCompletedEventArgs args)
        {
            ClosePopup();
        }

        void OnBtnClosePopup(object sender, EventArgs e)
        {
            ClosePopup();
        }

        void ClosePopup()
        {
            try
            {
                // This pops whichever popup is on top of the stack; with an empty stack nothing
                // happens.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    PopupNavigation.Instance.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ChatSettingPopup ClosePopup " + ex.Message);
            }
        }

        /// <summary>
        /// Returning false leaves the back press unhandled by this page, so the default back
        /// handling runs.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
        #endregion
    }
}
