/*
 * Collects the two identity card images, their numbers and the player's name, and posts them as
 * one request. The picker and delete commands each get a slot string that picks the image field
 * they write: "1" means the PAN card and any other value means the Aadhaar card. SubmitBtnClick
 * checks the fields in a fixed order and puts both images, as Base64 text, into a
 * KYCDocumentFilter. It then sends the filter, toasts the server's message and keeps
 * IsShowLoadrPage raised while the request runs.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Media.Abstractions;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;
using Xamarin.Forms;

namespace torvivex.ViewModels
{
    /// <summary>
    /// The KYC upload: the PAN card ("1") and Aadhaar card ("2") images picked from the gallery or
    /// deleted, the card numbers and the player's name; Submit sends them to UploadKYCDocument.
    /// </summary>
    public class UploadKYCDocumentViewModel : ChangePropertyClass
    {
        readonly INavigation Navigation;

        /// <summary>The picked images by slot, null while none is picked.</summary>
        public MediaFile PanCardImage, AdharCardImage;

        public ICommand LoadPickerCommand { get; }
        public ICommand DeleteCommand { get; }

        string _PANCardNumber;
        public string PANCardNumber { get => _PANCardNumber; set => SetProperty(ref _PANCardNumber, value); }

        string _AdharCardNumber;
        public string AdharCardNumber { get => _AdharCardNumber; set => SetProperty(ref _AdharCardNumber, value); }

        string _PlayerFirstName;
        public string PlayerFirstName { get => _PlayerFirstName; set => SetProperty(ref _PlayerFirstName, value); }

        string _PlayerLastName;
        public string PlayerLastName { get => _PlayerLastName; set => SetProperty(ref _PlayerLastName, value); }

        public string KYCNote { get; } = "Upload clear images of your PAN card and Aadhar card. Your first and last name must be as they are on your PAN card.";

        bool _IsShowLoadrPage;
        public bool IsShowLoadrPage { get => _IsShowLoadrPage; set => SetProperty(ref _IsShowLoadrPage, value); }

        public UploadKYCDocumentViewModel(INavigation Navigation)
        {
            this.Navigation = Navigation;
            LoadPickerCommand = new Command<string>(async Slot => await LoadPicker(Slot));
            DeleteCommand = new Command<string>(Slot =>
            {
                // Only "1" clears the PAN image; every other slot, null included, clears the
                // Aadhaar image.
                if (Slot == "1")
                    PanCardImage = null;
                else
                    AdharCardImage = null;
            });
        }

        async Task LoadPicker(string Slot)
        {
            try
            {
                MediaFile ObjFile = await CrossMedia.Current.PickPhotoAsync();
                // A cancelled pick returns null, and returning here keeps any image already in the
                // slot.
                if (ObjFile == null)
                    return;
                if (Slot == "1")
                    PanCardImage = ObjFile;
                else
                    AdharCardImage = ObjFile;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error UploadKYCDocumentViewModel-LoadPicker " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the whole picked file into memory before encoding it. Base64 makes it about a
        /// third larger: 3 bytes become 4 characters, so a 3 MB photo goes out as about 4 MB of
        /// text. Both streams are disposed when the block ends.
        /// </summary>
        static string ToBase64(MediaFile ObjFile)
        {
            using (Stream ObjStream = ObjFile.GetStream())
            using (var ObjBytes = new MemoryStream())
            {
                ObjStream.CopyTo(ObjBytes);
                return Convert.ToBase64String(ObjBytes.ToArray());
            }
        }

        /// <summary>
        /// Refuses a missing image, number or name with a message; otherwise sends the documents and
        /// shows the server's answer, closing the popup once they are saved.
        /// </summary>
        public async void SubmitBtnClick()
        {
            try
            {
                // The checks run in this order and only the first missing item is reported: with
                // no images and no numbers, the user sees only the PAN image message.
                // Whitespace-only text counts as missing, which also means the Trim calls below
                // never get null.
                string Missing = PanCardImage == null ? "Please upload your Pan Card image."
                    : AdharCardImage == null ? "Please upload your Aadhar Card image."
                    : string.IsNullOrWhiteSpace(PANCardNumber) ? "Please enter your PAN card number."
                    : string.IsNullOrWhiteSpace(AdharCardNumber) ? "Please enter your Aadhar card number."
                    : string.IsNullOrWhiteSpace(PlayerFirstName) ? "Please enter your first name."
                    : string.IsNullOrWhiteSpace(PlayerLastName) ? "Please enter your last name." : null;
                if (Missing != null)
                {
                    CustomToast.ShortMessage(Missing);
                    return;
                }
                // Raised only after validation passes. The finally block lowers it on every exit,
                // including the early return above and an exception from encoding, the request or
                // parsing.
                IsShowLoadrPage = true;
                var ObjFilter = new KYCDocumentFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    PlayerName = App.objMainUserViewModel.UserEmail,
                    PANCardNumber = PANCardNumber.Trim(),
                    AdharCardNumber = AdharCardNumber.Trim(),
                    FirstName = PlayerFirstName.Trim(),
                    LastName = PlayerLastName.Trim(),
                    PanCardImage = ToBase64(PanCardImage),
                    AdharCardImage = ToBase64(AdharCardImage)
                };
                string res = await WebServiceCall.GetDataFromAPI("UploadKYCDocument", ObjFilter);
                // A response that is not valid JSON throws here. The catch only logs it, so the
                // user sees no message.
                WebApiResult ObjResult = JsonConvert.DeserializeObject<WebApiResult>(res);
                CustomToast.ShortMessage(ObjResult.Message);
                // Status 1 counts as saved: the popup closes and App's reference to it is cleared.
                // Any other status leaves the form open with its entries, after the server's
                // message has been shown.
                if (ObjResult.Status == 1)
                {
                    App.CloseTopPopup();
                    App.Instance.UploadKYCPopup = null;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error UploadKYCDocumentViewModel-SubmitBtnClick " + ex.Message);
            }
            finally
            {
                IsShowLoadrPage = false;
            }
        }
    }
}
