/*
 * Shows a web page whose address is held in a two-way bindable property and rebuilt whenever the
 * app broadcasts one of three messages. Each handler encrypts the user's email, password, skin ID
 * and a trailing 0 or 1, joined by pipes. It then URL-encodes the result and appends it as the sid
 * query value to setSession2.asp under the base URL. The page is its own binding context, so the
 * XAML sees each WebPageUrl change.
 */
#pragma warning disable 1591

namespace torvivex.Views.Lobby {
    using System;
    using Xamarin.Forms;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class CashierWebView : Xamarin.Forms.ContentPage {
        
        
         /// <summary>
         /// The default is an empty string, so the page has no address until a message arrives;
         /// TwoWay lets the bound view write a new address back.
         /// </summary>
         public static readonly BindableProperty WebPageUrlProperty = BindableProperty.Create("WebPageUrl", typeof(string), typeof(CashierWebView), "", BindingMode.TwoWay);

        public string WebPageUrl
        {
            get{return (string) GetValue(WebPageUrlProperty);}
              set{ SetValue(WebPageUrlProperty,value);}
        }
    
        public CashierWebView ()
        {
		
                // This is set before InitializeComponent so that bindings created from the XAML
                // resolve against this page's own WebPageUrl.
                this.BindingContext = this;
                InitializeComponent ();
		
		        // Only Application.Current is accepted as sender, and none of the subscriptions
		        // are removed here, so each constructed page keeps reacting.
		        MessagingCenter.Subscribe<App>(Application.Current, "LoadValuesAfterLogin", (sender) =>
                {
                    try
                    {
                        var encryption = new UtilityClasses.Encryption();
                        string encrStr = encryption.Encrypt(App.objMainUserViewModel.UserEmail + "|" +  App.objMainUserViewModel.Password + "|" + App.objMainUserViewModel.SkinID + "|" + 0);
                        // UrlEncode escapes characters such as '+', '/' or '=' that may appear in
                        // the encrypted text.
                        WebPageUrl = UtilityClasses.ModCommon.BaseURL + "/setSession2.asp?sid=" + System.Net.WebUtility.UrlEncode(encrStr);
      }
                    catch (Exception ex)
                    {
                        // Errors are logged and swallowed, and WebPageUrl keeps its previous
                        // value.
                        UtilityClasses.ModCommon.TraceLog("Error HomePage-CashierWebView LoadValuesAfterLogin :" + ex.Message);
                    }
                });
                MessagingCenter.Subscribe<App>(Application.Current, "SetCahierViewCashierPage", (sender) =>
                {
                    try
                    {
                        var encryption = new UtilityClasses.Encryption();
                        // Only this message sends 1 as the last field; the other two send 0.
                        string encrStr = encryption.Encrypt(App.objMainUserViewModel.UserEmail + "|" +  App.objMainUserViewModel.Password + "|" + App.objMainUserViewModel.SkinID + "|" + 1);
                        WebPageUrl = UtilityClasses.ModCommon.BaseURL + "/setSession2.asp?sid=" + System.Net.WebUtility.UrlEncode(encrStr);
                    }
                    catch (Exception ex)
                    {
                        UtilityClasses.ModCommon.TraceLog("Error HomePage-CashierWebView SetCahierViewCashierPage :" + ex.Message);
                    }
                });
                MessagingCenter.Subscribe<App>(Application.Current, "SetCahierViewProfilePage", (sender) =>
                {
                    try
                    {
                        var encryption = new UtilityClasses.Encryption();
                        string encrStr = encryption.Encrypt(App.objMainUserViewModel.UserEmail + "|" + App.objMainUserViewModel.Password + "|" + App.objMainUserViewModel.SkinID + "|" + 0);
                        WebPageUrl = UtilityClasses.ModCommon.BaseURL + "/setSession2.asp?sid=" + System.Net.WebUtility.UrlEncode(encrStr);
                    }
                    catch (Exception ex)
                    {
                        UtilityClasses.ModCommon.TraceLog("Error HomePage-CashierWebView SetCahierViewProfilePage :" + ex.Message);
                    }
                });
        }
        
    }
}
