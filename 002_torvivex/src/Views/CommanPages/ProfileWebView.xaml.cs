/*
 * Shows a web page inside a popup, picking the header text and address from the string passed to
 * the constructor. The constructor builds one URL source and one placeholder HTML source, then
 * hands the key to LoadContent. LoadContent first shows the placeholder, waits a second, then
 * switches the browser to the live address. Closing goes through the popup navigation stack, and
 * OnDisappearing drops the page content.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace torvivex.Views.CommanPages
{
    /// <summary>
    /// Popup page that shows web content such as policies, the user's account page or a sponsor link
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class ProfileWebView : PopupPage
    {
        /// <summary>
        /// Reused for every branch; only its Url changes with the key.
        /// </summary>
        UrlWebViewSource liveSource;
        HtmlWebViewSource htmlSource;
        public bool IsPageOpen;
        ///<summary>
        /// Initilization
        ///</summary>
        public ProfileWebView(string CallFrom)
        {
            InitializeComponent();
            liveSource = new UrlWebViewSource();
            htmlSource = new HtmlWebViewSource();

            // Placeholder page shown before each live address is assigned.
            htmlSource.Html = "<html><body bgcolor=\"#0A0A0A\"></body></html>";

            // The call is not awaited, so the constructor returns while loading is still running.
            LoadContent(CallFrom);


        }
        /// <summary>
        /// Function to load the Web Content
        /// </summary>
        public async void LoadContent(string CallFrom)
        {
            try
            {


                // Keys are matched exactly and case-sensitively, so a different spelling falls
                // through to the last branch.
                if (CallFrom == "PrivacyPolicy")
                {
                    lblHeader.Text = "Privacy Policy";
                    liveSource.Url = ModCommon.BaseURL + "/APP/privacy-policy.asp";
                    Browser.Source = htmlSource;

                    // The placeholder stays visible for 1000 ms before the live address replaces
                    // it.
                    await System.Threading.Tasks.Task.Delay(1000);
                    Browser.Source = liveSource;

                }
                else if (CallFrom == "FairGaming")
                {
                    lblHeader.Text = "Fair Gaming";
                    liveSource.Url = ModCommon.BaseURL + "/app/fair-gaming.asp";
                    Browser.Source = htmlSource;

                    await System.Threading.Tasks.Task.Delay(1000);
                    Browser.Source = liveSource;



                }
                else if (CallFrom == "MyAccount")
                {
                    lblHeader.Text = "My Account";

                    Encryption objEncryption = new Encryption();
                    // Joins email, password, SkinID, a literal 0 and a random string with "|"
                    // characters, in that order, before the value is encrypted.
                    string qryValue = App.objMainUserViewModel.UserEmail + "|"
                        + App.objMainUserViewModel.Password + "|" + App.objMainUserViewModel.SkinID.ToString()
                        + "|" + 0.ToString() + "|" + ModCommon.GetRandomString();

                    string sid = objEncryption.Encrypt(qryValue);

                    // The encrypted value is URL-encoded so it can be passed as the sid query
                    // parameter.
                    liveSource.Url = ModCommon.BaseURL + "/myaccount/setSession2.asp?sid=" + System.Net.WebUtility.UrlEncode(sid) + "";
                    Browser.Source = htmlSource;

                    await System.Threading.Tasks.Task.Delay(1000);
                    Browser.Source = liveSource;
                }
                else if (CallFrom == "TermsOfServices")
                {
                    lblHeader.Text = "Terms & Condition";
                    liveSource.Url = ModCommon.BaseURL + "/app/terms.asp";
                    Browser.Source = htmlSource;

                    await System.Threading.Tasks.Task.Delay(1000);
                    Browser.Source = liveSource;
                }
                else if (CallFrom == "IOSPrivacyPolicy")
                {
                    lblHeader.Text = "Privacy Policy";
                    // Same page name as the PrivacyPolicy branch, but the path has no /APP
                    // segment.
                    liveSource.Url = ModCommon.BaseURL + "/privacy-policy.asp";
                    Browser.Source = htmlSource;

                    await System.Threading.Tasks.Task.Delay(1000);
                    Browser.Source = liveSource;
                }
                else
                {
                    lblHeader.Text = "Sponser";
                    // Any key that matches none of the names above is used directly as the
                    // address.
                    liveSource.Url = CallFrom;
                    Browser.Source = htmlSource;

                    await System.Threading.Tasks.Task.Delay(1000);
                    Browser.Source = liveSource;

                }


            }
            catch (Exception ex)
            {
                // Errors from any branch are only logged, so the popup stays open with whatever
                // source was last set.
                ModCommon.TraceLog("Error  ProfileWebView LoadContent " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to Close the Popup 
        /// </summary>
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {

                // Pops only when at least one popup is on the stack.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync(true);
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ProfileWebView OnBtnClosePopup " + ex.Message + ex.StackTrace);
            }
        }

        protected override bool OnBackButtonPressed()
        {

            // Returning false leaves the back press unhandled here, so the default back handling
            // applies.
            return false;
        }
        /// <summary>
        /// Clears the page content when the popup disappears
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();


            // Content is built only in the constructor, so this instance shows nothing if it is
            // displayed again.
            this.Content = null;

            IsPageOpen = false;
        }


    }
}
