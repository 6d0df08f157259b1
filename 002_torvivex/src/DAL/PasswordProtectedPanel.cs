/*
 * Popup page that checks a typed password against the one it was given. The constructor builds the
 * layout and wires both buttons; OK and CANCEL both end in Close, which first removes the page
 * from PopupNavigation and then awaits ProtectedTableCommand, so subscribers run after the panel
 * is gone.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using torvivex.Views.Lobby;
using Xamarin.Forms;

namespace torvivex.DAL
{
    /// <summary>
    /// Asks for the password of a protected table. OK with the right password raises
    /// ProtectedTableCommand(true); a wrong one is refused and the panel stays; CANCEL raises it
    /// with false. The panel closes itself.
    /// </summary>
    public class PasswordProtectedPanel : PopupPage
    {
        public event ProtectedTableCommandDelegate ProtectedTableCommand;

        readonly string TablePassword;
        readonly Entry PasswordEntry = new Entry { Placeholder = "Password", IsPassword = true };
        readonly Label lblMessage = new Label { TextColor = Color.Red };

        public PasswordProtectedPanel(object Password)
        {
            // Convert.ToString turns a null Password into an empty string.
            TablePassword = Convert.ToString(Password);
            // A background tap would close the panel without raising ProtectedTableCommand.
            CloseWhenBackgroundIsClicked = false;
            var BtnOk = new Button { Text = "OK" };
            BtnOk.Clicked += OnOkClicked;
            var BtnCancel = new Button { Text = "CANCEL" };
            BtnCancel.Clicked += async (s, e) => await Close(false);
            Content = new StackLayout
            {
                BackgroundColor = Color.FromHex("#101010"),
                Padding = 20,
                VerticalOptions = LayoutOptions.Center,
                Children = { new Label { Text = "This table is password protected.", TextColor = Color.White }, PasswordEntry, lblMessage, new StackLayout { Orientation = StackOrientation.Horizontal, Children = { BtnOk, BtnCancel } } }
            };
        }

        async void OnOkClicked(object sender, EventArgs e)
        {
            // Exact, case-sensitive comparison; the message stays until a later attempt succeeds
            // and the panel closes.
            if (PasswordEntry.Text != TablePassword)
            {
                lblMessage.Text = "Wrong password!";
                return;
            }
            await Close(true);
        }

        async System.Threading.Tasks.Task Close(bool IsPasswordOK)
        {
            await PopupNavigation.Instance.RemovePageAsync(this);
            // Without subscribers the panel just closes; the handler's task is awaited, so its
            // exceptions surface in the button's async handler.
            if (ProtectedTableCommand != null)
                await ProtectedTableCommand(IsPasswordOK);
        }
    }
}
