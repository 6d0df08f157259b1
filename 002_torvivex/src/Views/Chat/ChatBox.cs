using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Views.Chat
{
    /// <summary>
    /// The table's chat: the lines said at the table, oldest first, and an entry whose text Send
    /// hands on through PopupCommand as ["CHAT", text]; Close hands on ["CLOSECHAT", ""].
    /// </summary>
    public class ChatBox : PopupPage
    {
        public event ChatCommandDelegate PopupCommand;

        readonly ObservableCollection<AdminMessage> ChatLines = new ObservableCollection<AdminMessage>();
        readonly Entry ChatEntry = new Entry { Placeholder = "Type a message", TextColor = Color.White, WidthRequest = 300 };

        public ChatBox()
        {
            var ChatList = new ListView
            {
                ItemsSource = ChatLines,
                HeightRequest = 250,
                ItemTemplate = new DataTemplate(() =>
                {
                    var ChatCell = new TextCell { TextColor = Color.White, DetailColor = Color.Gold };
                    ChatCell.SetBinding(TextCell.TextProperty, nameof(AdminMessage.Message));
                    ChatCell.SetBinding(TextCell.DetailProperty, nameof(AdminMessage.PlayerName));
                    return ChatCell;
                })
            };
            SubmitImage BtnSend = TablePopupLayout.NewButton("Send");
            BtnSend.Completed += (s, e) =>
            {
                if (!string.IsNullOrWhiteSpace(ChatEntry.Text))
                    PopupCommand?.Invoke(new[] { "CHAT", ChatEntry.Text.Trim() });
                ChatEntry.Text = "";
            };
            SubmitImage BtnClose = TablePopupLayout.NewButton("Close");
            BtnClose.Completed += async (s, e) =>
            {
                PopupCommand?.Invoke(new[] { "CLOSECHAT", "" });
                await TablePopupLayout.ClosePopup(this);
            };
            Content = TablePopupLayout.NewPanel(ChatList, ChatEntry, TablePopupLayout.NewButtonRow(BtnSend, BtnClose));
        }

        /// <summary>
        /// A line said at the table joins the chat (a ChatAddDelegate).
        /// </summary>
        public Task AddChat(AdminMessage ChatCommand)
        {
            ChatLines.Add(ChatCommand);
            return Task.CompletedTask;
        }
    }
}
