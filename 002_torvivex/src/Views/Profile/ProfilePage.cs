/*
 * Builds a scrolling column of buttons, one for each profile action, in the order of the AddEntry
 * calls. Each button runs an opener that pushes an Rg popup, pushes a page onto the navigation
 * stack, or sends a MessagingCenter message. AddEntry wraps every opener so that an exception
 * thrown while opening is logged under the entry's name. The list is not shown and nothing is
 * opened otherwise.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using torvivex.UtilityClasses;
using torvivex.Views.CommanPages;
using torvivex.Views.Menu;
using Xamarin.Forms;

namespace torvivex.Views.Profile
{
    /// <summary>
    /// The lobby menu's PROFILE: one entry per profile page, named as the page's header names it.
    /// </summary>
    public class ProfilePage : ContentPage
    {
        /// <summary>
        /// AddEntry fills this stack before the constructor wraps it in the ScrollView.
        /// </summary>
        readonly StackLayout Entries = new StackLayout { Padding = 20, Spacing = 8 };

        public ProfilePage()
        {
            Title = "Profile";
            AddEntry("Bind Email", () => PopupNavigation.Instance.PushAsync(new BindMailBox()));
            AddEntry("Send Feedback", () => PopupNavigation.Instance.PushAsync(new SendFeedback()));
            AddEntry("Chat Settings", () => PopupNavigation.Instance.PushAsync(new ChatSettingPopup()));
            AddEntry("Pre-Flop", OpenPreFlop);
            // These four entries share ProfileWebView and differ only in the page key they pass.
            AddEntry("Privacy Policy", () => PopupNavigation.Instance.PushAsync(new ProfileWebView("PrivacyPolicy")));
            AddEntry("Fair Gaming", () => PopupNavigation.Instance.PushAsync(new ProfileWebView("FairGaming")));
            AddEntry("My Account", () => PopupNavigation.Instance.PushAsync(new ProfileWebView("MyAccount")));
            AddEntry("Terms & Condition", () => PopupNavigation.Instance.PushAsync(new ProfileWebView("TermsOfServices")));
            // Navigation.PushAsync throws when this page is not inside a NavigationPage;
            // AddEntry's catch would log that error.
            AddEntry("Career", () => Navigation.PushAsync(new Career.Career()));
            AddEntry("Hand Replayer", () =>
            {
                // Only a subscriber registered for sender type App, message "OPENVISUALIZERFILTER"
                // and a string[] argument receives this, with an empty array. The opener itself
                // finishes at once.
                MessagingCenter.Send((App)Application.Current, "OPENVISUALIZERFILTER", new string[0]);
                return Task.CompletedTask;
            });
            // CareerMainMenu is a view, so it is wrapped in a new ContentPage before it is pushed.
            AddEntry("Career Menu", () => Navigation.PushAsync(new ContentPage { Title = "Career Menu", Content = new CareerMainMenu() }));
            Content = new ScrollView { Content = Entries };
        }

        /// <summary>
        /// Open runs on every click, so each click builds a new popup or page, and two quick taps
        /// push two.
        /// </summary>
        void AddEntry(string Name, Func<Task> Open)
        {
            var BtnEntry = new Button { Text = Name };
            BtnEntry.Clicked += async (s, e) =>
            {
                try
                {
                    await Open();
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error ProfilePage " + Name + " " + ex.Message);
                }
            };
            Entries.Children.Add(BtnEntry);
        }

        /// <summary>
        /// The pre-flop preset in a popup, showing the saved choice and saving a new one.
        /// </summary>
        Task OpenPreFlop()
        {
            // Builds a new slide each time and shows the saved preset on it. Each PrePostCommand
            // then writes the chosen preset straight back to the settings.
            var Slide = new PreFlopSlide();
            Slide.UpdatePreflop(SettingsImplementationChanges.PreFlopPreset);
            Slide.PrePostCommand += Preset => SettingsImplementationChanges.PreFlopPreset = (string)Preset;
            // The slide is shown in a plain PopupPage with default settings.
            return PopupNavigation.Instance.PushAsync(new PopupPage { Content = Slide });
        }
    }
}
