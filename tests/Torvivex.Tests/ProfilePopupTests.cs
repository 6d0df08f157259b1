/*
 * Opens the profile popups and the pre-flop preset slide and drives them by taps and typing.
 * Results are checked on the rendered screen, in the popup's view model, in the saved settings,
 * and in the requests the local GameServer records. Bind e-mail sends a code to the typed address
 * and then verifies the typed code. Feedback sends a message of up to 100 characters and lists
 * past records. Chat settings pick colours, a font size and the emoticon switch, with reset and
 * back, and the preset slide keeps and ticks a choice. The constructor and Dispose reset the
 * e-mail flag and the settings these tests change, because that state is static and shared with
 * other tests.
 */
using System;
using System.IO;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using torvivex;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Profile;
using torvivex.Views.Menu;
using torvivex.Views.Profile;
using TorvivexPhone;
using TorvivexServer;
using Xamarin.Forms;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The profile's popups (bind e-mail, feedback, chat settings) and the pre-flop preset, each
    /// opened from the lobby as the profile page opens it, against the server stand-in.
    /// </summary>
    [Collection("stand-ins")]
    public class ProfilePopupTests : IDisposable
    {
        readonly StandIns standIns;

        public ProfilePopupTests(StandIns standIns)
        {
            this.standIns = standIns;
            Start(standIns);
            // Popups left by a previous test are cleared, and the e-mail flag is reset so every
            // bind-e-mail test starts unverified.
            Phone.Run(() => PopupNavigation.Instance.PopAllAsync());
            App.objMainUserViewModel.IsEmailVerified = false;
        }

        /// <summary>The chat settings and the preset go back to their defaults for the other tests.</summary>
        public void Dispose()
        {
            // Each value is written back to its Default counterpart. The emoticon flag and the
            // preset go back to false and "Disable".
            SettingsImplementationChanges.DealerChatColor = SettingsImplementationChanges.DefaultDealerChatColor;
            SettingsImplementationChanges.PlayerChatColor = SettingsImplementationChanges.DefaultPlayerChatColor;
            SettingsImplementationChanges.WinningTextColor = SettingsImplementationChanges.DefaultWinningTextColor;
            SettingsImplementationChanges.ChatFontSize = SettingsImplementationChanges.DefaultChatFontSize;
            SettingsImplementationChanges.DisableEmoticons = false;
            SettingsImplementationChanges.PreFlopPreset = "Disable";
        }

        /// <summary>
        /// The popup is built inside the same Do step that pushes it.
        /// </summary>
        static void Open(Func<PopupPage> popup) => Do(() => PopupNavigation.Instance.PushAsync(popup()));

        static bool Shows(string text) => StandIns.Eventually(() => Render().Contains(text));

        /// <summary>
        /// The trailing space matches the API name exactly, so a longer name that merely starts
        /// with it is not counted.
        /// </summary>
        int Requests(string api) => standIns.Server.ApiRequests.Count(r => r.StartsWith(api + " "));

        /// <summary>The popup on top's view model (its binding context).</summary>
        static T TopViewModel<T>() => (T)PopupNavigation.Instance.PopupStack.Last().BindingContext;

        /// <summary>Taps the n-th element (from 1) whose line has the text, among those after the line naming 'after'.</summary>
        static void TapNth(string after, string text, int n)
        {
            string[] lines = Render().Split('\n');
            // The search starts at the last line naming 'after', so the lowest such element on
            // screen is used. With no such line, FindLastIndex gives -1 and Skip starts at the
            // top. ElementAt throws when fewer than n lines match. For example,
            // ("ColorPickerSlide1", "IconTick3", 4) picks the fourth tick in the dealer colour
            // slide.
            string line = lines.Skip(Array.FindLastIndex(lines, l => l.Contains(after))).Where(l => l.Contains(text)).ElementAt(n - 1);
            // The element name is the first word of the line, with any trailing '*' removed.
            Do(() => Screen.Tap(line.Trim().Split(' ')[0].TrimEnd('*')));
        }

        // ---- 1. bind e-mail ----

        [Fact]
        public void BindEmail_SendsTheCodeToTheTypedAddress_ThenVerifiesTheTypedCode()
        {
            Open(() => new BindMailBox());
            Assert.Contains("Label \"Bind Email\"", Render());
            Assert.DoesNotContain("Email Verified!!", Render());

            // The address is sent as typed, together with the player name of the session.
            Do(() => Screen.Type("EmailAddress", "meera@mail.test"));
            Do(() => Screen.Tap("Btn_SendEmailOTP"));
            Assert.True(StandIns.Eventually(() => LastRequest(standIns, "SendEmailOTP") != null));
            Assert.Contains("\"EmailId\":\"meera@mail.test\"", LastRequest(standIns, "SendEmailOTP"));
            Assert.Contains("\"PlayerName\":\"player@test\"", LastRequest(standIns, "SendEmailOTP"));
            Assert.True(Shows("A verification code has been sent to your e-mail."));

            Do(() => Screen.Type("EmailOTP", "482913"));
            Do(() => Screen.Tap("Verify"));
            Assert.True(Shows("MessageLbl \"Email Verified!!\""));
            Assert.Contains("\"OTP\":\"482913\"", LastRequest(standIns, "VerifyEmailOTP"));
            // Once verified, the popup no longer offers the address entry.
            Assert.DoesNotContain("NativeEntry EmailAddress", Render());
            Assert.True(App.objMainUserViewModel.IsEmailVerified);

            // Opened again, the popup only says so.
            Do(() => Screen.Tap("Back"));
            Open(() => new BindMailBox());
            Assert.Contains("MessageLbl \"Email Verified!!\"", Render());
            Assert.DoesNotContain("\"Verify\"", Render());
        }

        [Fact]
        public void BindEmail_EmptyAddressOrCode_IsAskedFor_AndNothingIsSent()
        {
            int sent = Requests("SendEmailOTP"), verified = Requests("VerifyEmailOTP");
            Open(() => new BindMailBox());
            Do(() => Screen.Tap("Btn_SendEmailOTP"));
            Assert.True(Shows("Please enter your e-mail address."));
            // An address of spaces only counts as none, so Verify with it sends nothing.
            Do(() => Screen.Type("EmailAddress", "   "));
            Do(() => Screen.Tap("Verify"));
            Do(() => Screen.Type("EmailAddress", "meera@mail.test"));
            Do(() => Screen.Tap("Verify"));
            Assert.True(Shows("Please enter the verification code."));
            // None of the taps above may reach the server.
            Assert.Equal(sent, Requests("SendEmailOTP"));
            Assert.Equal(verified, Requests("VerifyEmailOTP"));
            Assert.False(App.objMainUserViewModel.IsEmailVerified);
        }

        [Fact]
        public void BindEmail_CodeRefusedByTheServer_ShowsItsMessage_AndStaysUnverified()
        {
            string data = Directory.CreateTempSubdirectory().FullName;
            // This server refuses the code with Status 0 and its own message, which the popup must
            // show as given.
            File.WriteAllText(Path.Combine(data, "VerifyEmailOTP.json"), "{\"Status\":0,\"Message\":\"The verification code is wrong.\"}");
            using (var refusing = new GameServer(data, "") { Quiet = true })
            {
                refusing.Start();
                ModCommon.WebAPi = refusing.ApiBase;
                Open(() => new BindMailBox());
                Do(() => Screen.Type("EmailAddress", "meera@mail.test"));
                Do(() => Screen.Type("EmailOTP", "111111"));
                Do(() => Screen.Tap("Verify"));
                Assert.True(Shows("The verification code is wrong."));
                Assert.DoesNotContain("Email Verified!!", Render());
                Assert.False(App.objMainUserViewModel.IsEmailVerified);
            }
        }

        // ---- 2. feedback ----

        [Fact]
        public void Feedback_SuggestionSent_ClosesThePopup()
        {
            Open(() => new SendFeedback());
            Assert.Contains("lblSendFeedbkheader \"Send Feedback\"", Render());
            // Bug is the default type, so feedback sent without a choice goes as "B".
            Assert.Contains("CSTRadioButton chkBug IsChecked=True", Render());

            Do(() => Screen.Tap("Suggestion"));
            Assert.Contains("CSTRadioButton chkBug IsChecked=False", Render());
            Do(() => Screen.Type("lblFeedBackText", "Please add a dark table theme."));
            Do(() => Screen.Tap("Send"));
            Assert.True(Shows("Thank you! Your feedback has been sent."));
            // Choosing Suggestion sends type "S", and the popup closes after the thank-you.
            Assert.Contains("\"FeedbackType\":\"S\",\"Message\":\"Please add a dark table theme.\"", LastRequest(standIns, "SaveFeedback"));
            Assert.DoesNotContain("popup SendFeedback", Render());
        }

        [Fact]
        public void Feedback_KeepsAtMost100Characters_AndEmptyIsNotSent()
        {
            int saved = Requests("SaveFeedback");
            Open(() => new SendFeedback());
            Do(() => Screen.Tap("Send"));
            Assert.True(Shows("Please enter your feedback."));
            Assert.Equal(saved, Requests("SaveFeedback"));

            // 95 + 8 = 103 characters. The entry keeps the first 100, which are 95 'x' followed by
            // "abcde", and that text is what gets sent.
            string text = new string('x', 95) + "abcdefgh";
            Do(() => Screen.Type("lblFeedBackText", text));
            Assert.Contains("\"" + text.Substring(0, 100) + "\"", Render());
            Do(() => Screen.Tap("Send"));
            Assert.True(StandIns.Eventually(() => Requests("SaveFeedback") == saved + 1));
            Assert.Contains("\"FeedbackType\":\"B\",\"Message\":\"" + text.Substring(0, 100) + "\"", LastRequest(standIns, "SaveFeedback"));
        }

        [Fact]
        public void Feedback_Records_ListTheFeedbackSent()
        {
            Open(() => new SendFeedback());
            Do(() => Screen.Tap("Feedback Records"));
            Assert.True(Shows("== popup FeedbackRecordList =="));
            // Waiting for a record's text means the list answer has arrived before the rest is
            // checked.
            Assert.True(Shows("\"Please add a dark table theme.\""));
            // Only the screen from the records popup onward is checked, so text in the feedback
            // popup beneath cannot match.
            string records = Render().Substring(Render().IndexOf("== popup FeedbackRecordList"));
            Assert.Contains("\"Feedback Records\"", records);
            Assert.Contains("\"12/11/2024 18:42\"", records);
            Assert.Contains("\"Bug\"", records);
            Assert.Contains("\"Resolved\"", records);
            Assert.Contains("\"Suggestion\"", records);
            Do(() => Screen.Tap("Close"));
            // After Close, the last popup header on screen is the feedback popup again.
            Assert.EndsWith("== popup SendFeedback ==", Render().Split("\n").Last(l => l.StartsWith("==")).Trim());
        }

        // ---- 3. chat settings ----

        [Fact]
        public void ChatSettings_ColoursFontSizeAndEmoticonsPicked_AreSaved()
        {
            Open(() => new ChatSettingPopup());
            Assert.Contains("lblchatheader \"Chat Settings\"", Render());
            Assert.Contains("Image Uncheck src=CheckBox1", Render());

            Do(() => Screen.Tap("DealerChatPicker"));
            // Each picker opens a slide of colour rows, and the n-th tick picks the n-th colour; 4
            // in the dealer slide gives "#FF4040", as asserted below.
            TapNth("ColorPickerSlide1", "IconTick3", 4);
            Do(() => Screen.Tap("PlayerChatPicker"));
            TapNth("ColorPickerSlide2", "IconTick3", 6);
            Do(() => Screen.Tap("WinningTextPicker"));
            TapNth("ColorPickerSlide3", "IconTick3", 8);
            Do(() => Screen.Tap("FontSizePicker"));
            // The third size box gives "Large".
            TapNth("FontSizeSLide", "BoxView", 3);
            Do(() => Screen.Tap("lblDisableEmo"));
            ProfilePageViewModel vm = TopViewModel<ProfilePageViewModel>();
            // Picks stay in the view model until Save, and the settings are checked only after it.
            Assert.Equal(new[] { "#FF4040", "#00FF00", "#1E90FF" }, new[] { vm.SelectedDealerColor, vm.SelectedPlayerColor, vm.SelectedWinningTextColor });
            Assert.Contains("Label \"Large\"", Render());
            Assert.Contains("Image Check src=CheckBox2", Render());
            // Picking a colour closes its slide, so no colour list is left open.
            Assert.DoesNotContain("ColorItemList", Render());

            Do(() => Screen.Tap("Save"));
            Assert.DoesNotContain("popup ChatSettingPopup", Render());
            Assert.Equal("#FF4040", SettingsImplementationChanges.DealerChatColor);
            Assert.Equal("#00FF00", SettingsImplementationChanges.PlayerChatColor);
            Assert.Equal("#1E90FF", SettingsImplementationChanges.WinningTextColor);
            Assert.Equal("Large", SettingsImplementationChanges.ChatFontSize);
            Assert.True(SettingsImplementationChanges.DisableEmoticons);

            // Opened again, it shows the saved choices.
            Open(() => new ChatSettingPopup());
            Assert.Equal("#FF4040", TopViewModel<ProfilePageViewModel>().SelectedDealerColor);
            Assert.Contains("Label \"Large\"", Render());
            Assert.Contains("Image Check src=CheckBox2", Render());
        }

        [Fact]
        public void ChatSettings_Reset_BringsBackTheDefaults_AndBackKeepsTheSavedOnes()
        {
            // These saved values differ from the defaults, so reset and Back can be told apart.
            SettingsImplementationChanges.DealerChatColor = "#FF69B4";
            SettingsImplementationChanges.ChatFontSize = "Small";
            SettingsImplementationChanges.DisableEmoticons = true;
            Open(() => new ChatSettingPopup());
            Assert.Contains("Label \"Small\"", Render());

            Do(() => Screen.Tap("IconReset"));
            // Reset changes only what the popup shows; after Back, the saved values set above
            // remain.
            Assert.Equal("#FFD700", TopViewModel<ProfilePageViewModel>().SelectedDealerColor);
            Assert.Contains("Label \"Medium\"", Render());
            Assert.Contains("Image Uncheck src=CheckBox1", Render());
            Do(() => Screen.Tap("Back"));
            Assert.Equal("#FF69B4", SettingsImplementationChanges.DealerChatColor);
            Assert.True(SettingsImplementationChanges.DisableEmoticons);

            Open(() => new ChatSettingPopup());
            Do(() => Screen.Tap("IconReset"));
            // Reset followed by Save writes the defaults into the settings.
            Do(() => Screen.Tap("Save"));
            Assert.Equal("#FFD700", SettingsImplementationChanges.DealerChatColor);
            Assert.Equal("Medium", SettingsImplementationChanges.ChatFontSize);
            Assert.False(SettingsImplementationChanges.DisableEmoticons);
        }

        [Fact]
        public void ChatSettings_APickerClosesWhenAnotherRowOrTheBackgroundIsTapped()
        {
            Open(() => new ChatSettingPopup());
            Do(() => Screen.Tap("DealerChatPicker"));
            Assert.Contains("DealerColorPicker ColorPickerSlide1", Render());
            Do(() => Screen.Tap("FontSizePicker"));
            // Opening one picker closes the other, and tapping a row label closes the open one
            // too.
            Assert.DoesNotContain("ColorPickerSlide1", Render());
            Assert.Contains("FontSizeSlide FontSizeSLide", Render());
            Do(() => Screen.Tap("lblDealerchat"));
            Assert.DoesNotContain("FontSizeSLide", Render());
        }

        // ---- 4. pre-flop preset ----

        /// <summary>The preset slide as its host shows it: the kept choice ticked, a new choice kept.</summary>
        static PreFlopSlide OpenPreFlop()
        {
            // Ticks the saved choice and stores every new one, as the slide's host wires it.
            var slide = new PreFlopSlide();
            slide.UpdatePreflop(SettingsImplementationChanges.PreFlopPreset);
            slide.PrePostCommand += o => SettingsImplementationChanges.PreFlopPreset = (string)o;
            Open(() => new PopupPage { Content = slide });
            return slide;
        }

        [Fact]
        public void PreFlopPreset_ChoiceIsKept_AndTickedWhenShownAgain()
        {
            PreFlopSlide slide = OpenPreFlop();
            Assert.Equal(1, slide.FindByName<Image>("Chk_Disable").Opacity);
            // The third box chooses BigBlind and the second Min, each stored at once through
            // PrePostCommand.
            TapNth("PreFlopSlide", "BoxView", 3);
            Assert.Equal("BigBlind", SettingsImplementationChanges.PreFlopPreset);
            TapNth("PreFlopSlide", "BoxView", 2);
            Assert.Equal("Min", SettingsImplementationChanges.PreFlopPreset);
            // Only the chosen option's tick is visible.
            Assert.Equal(new double[] { 0, 1, 0 }, new[] { "Chk_Disable", "Chk_Min", "Chk_BigBlind" }.Select(n => slide.FindByName<Image>(n).Opacity));

            Phone.Run(() => PopupNavigation.Instance.PopAllAsync());
            // A fresh slide built from the saved preset ticks Min again.
            slide = OpenPreFlop();
            Assert.Equal(new double[] { 0, 1, 0 }, new[] { "Chk_Disable", "Chk_Min", "Chk_BigBlind" }.Select(n => slide.FindByName<Image>(n).Opacity));
        }
    }
}
