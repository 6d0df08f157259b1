using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Newtonsoft.Json;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;

namespace torvivex.ViewModels.Profile
{
    /// <summary>
    /// The profile's popups: the feedback sent and its records, and the chat settings with the
    /// colour list their pickers show.
    /// </summary>
    public class ProfilePageViewModel : ChangePropertyClass
    {
        /// <summary>
        /// Raised when the popup showing this view model is done (the feedback was sent).
        /// </summary>
        public event Action ClosePopup;

        /// <summary>"B" for a bug, "S" for a suggestion.</summary>
        public string FeedbackType { get; set; } = "B";

        string _FeedBackMessageDetails;
        public string FeedBackMessageDetails { get => _FeedBackMessageDetails; set => SetProperty(ref _FeedBackMessageDetails, value); }

        public ObservableCollection<FeedbackRecord> FeedbackRecords { get; } = new ObservableCollection<FeedbackRecord>();

        string _SelectedDealerColor;
        public string SelectedDealerColor { get => _SelectedDealerColor; set => SetProperty(ref _SelectedDealerColor, value); }

        string _SelectedPlayerColor;
        public string SelectedPlayerColor { get => _SelectedPlayerColor; set => SetProperty(ref _SelectedPlayerColor, value); }

        string _SelectedWinningTextColor;
        public string SelectedWinningTextColor { get => _SelectedWinningTextColor; set => SetProperty(ref _SelectedWinningTextColor, value); }

        string _ChatFontSizeText;
        /// <summary>Small, Medium or Large.</summary>
        public string ChatFontSizeText { get => _ChatFontSizeText; set => SetProperty(ref _ChatFontSizeText, value); }

        /// <summary>
        /// The colours a chat-colour picker offers, filled by LoadChatColors; the ticked one has
        /// ImageOpacity2 1.
        /// </summary>
        public List<ChatColorChoice> ChatColors = new List<ChatColorChoice>();

        /// <summary>
        /// Sends the typed feedback with its type; the server's answer is shown, and the popup closes
        /// once the feedback is saved.
        /// </summary>
        public async Task SaveFeedBack()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(FeedBackMessageDetails))
                {
                    CustomToast.ShortMessage("Please enter your feedback.");
                    return;
                }
                FeedbackFilter ObjFilter = new FeedbackFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    PlayerName = App.objMainUserViewModel.UserEmail,
                    FeedbackType = FeedbackType,
                    Message = FeedBackMessageDetails.Trim()
                };
                string res = await WebServiceCall.GetDataFromAPI("SaveFeedback", ObjFilter);
                WebApiResult ObjResult = JsonConvert.DeserializeObject<WebApiResult>(res);
                CustomToast.ShortMessage(ObjResult.Message);
                if (ObjResult.Status == 1)
                {
                    FeedBackMessageDetails = "";
                    ClosePopup?.Invoke();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ProfilePageViewModel-SaveFeedBack " + ex.Message);
            }
        }

        /// <summary>
        /// Loads the feedback the player has sent, newest first as the server lists them.
        /// </summary>
        public async Task GetFeedBackRecords()
        {
            try
            {
                FeedbackFilter ObjFilter = new FeedbackFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    PlayerName = App.objMainUserViewModel.UserEmail
                };
                string res = await WebServiceCall.GetDataFromAPI("GetFeedbackRecords", ObjFilter);
                List<FeedbackRecord> ObjRecords = JsonConvert.DeserializeObject<List<FeedbackRecord>>(res);
                FeedbackRecords.Clear();
                foreach (FeedbackRecord ObjRecord in ObjRecords)
                    FeedbackRecords.Add(ObjRecord);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ProfilePageViewModel-GetFeedBackRecords " + ex.Message);
            }
        }

        /// <summary>
        /// Fills ChatColors with the chat colours, none ticked.
        /// </summary>
        public Task LoadChatColors()
        {
            ChatColors = new List<ChatColorChoice>
            {
                new ChatColorChoice { ColorName = "White", BackColor = "#FFFFFF" },
                new ChatColorChoice { ColorName = "Gold", BackColor = "#FFD700" },
                new ChatColorChoice { ColorName = "Orange", BackColor = "#FFA500" },
                new ChatColorChoice { ColorName = "Red", BackColor = "#FF4040" },
                new ChatColorChoice { ColorName = "Pink", BackColor = "#FF69B4" },
                new ChatColorChoice { ColorName = "Green", BackColor = "#00FF00" },
                new ChatColorChoice { ColorName = "Cyan", BackColor = "#00FFFF" },
                new ChatColorChoice { ColorName = "Blue", BackColor = "#1E90FF" },
                new ChatColorChoice { ColorName = "Violet", BackColor = "#EE82EE" },
            };
            return Task.CompletedTask;
        }

        /// <summary>
        /// One choice of a picker list: its name (ColorName), the colour it shows (#RRGGBB) and its
        /// tick's opacity (1 ticked, 0 not).
        /// </summary>
        public class ChatColorChoice : ChangePropertyClass
        {
            public string ColorName { get; set; }
            public string BackColor { get; set; }

            double _ImageOpacity2;
            public double ImageOpacity2 { get => _ImageOpacity2; set => SetProperty(ref _ImageOpacity2, value); }
        }
    }
}
