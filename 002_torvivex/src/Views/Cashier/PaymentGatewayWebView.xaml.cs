/*
 * Hosts a payment gateway in a hybrid web view and turns pipe-delimited messages from it into
 * server updates or an on-page result summary. The constructor hands the payment details to the
 * web view and registers MakePayment as its message handler. A TransID message is posted to the
 * UpdateTransaction API. A success or failure message hides the web view, fills a list of result
 * rows and records the outcome in IsSuccess. The close button raises PopupClose only after a
 * success, while the hardware back button opens a confirmation popup whose close handler pops this
 * modal page.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using torvivex.WebCall;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentGatewayWebView : ContentPage
    {
        /// <summary>
        /// Confirmation popup shown on back press, kept so that a second back press while it is
        /// open does not push another.
        /// </summary>
        private ClosePaymentGatewayPopup ObjClosePaymentPage;
        /// <summary>
        /// Set by the success and failure branches of MakePayment and read when the close button
        /// decides whether to raise PopupClose.
        /// </summary>
        private bool IsSuccess = false;

        public event PopupCloseDelegate PopupClose;

        /// <summary>
        /// Backing rows for List_PaymentDetails, cleared and refilled with five rows on each
        /// success or failure message.
        /// </summary>
        ObservableCollection<PaymentGateWayStatus> ObjPaymentStatus = new ObservableCollection<PaymentGateWayStatus>();
        public PaymentGatewayWebView(PayGatewayDetails vm)
        {
            try
            {
                // BindingContext is set before InitializeComponent, so the XAML bindings resolve
                // against vm as soon as they are created.
                BindingContext = vm;
                InitializeComponent();

                hybridWebView.objPayGatewayDetails = vm;
                hybridWebView.RegisterAction(MakePayment);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("PaymentGatewayWebView : " + ex.Message);
            }
        }


        public async void MakePayment(string GatewayMessage)
        {
            try
            {
                // Fields are positional after splitting on '|'. For "TransID|T1|O1|H1" the TxnId
                // is T1, the OrderId is O1 and the hash is H1. A message with too few fields
                // throws IndexOutOfRangeException, which the outer catch logs.
                var ObjGatewayResponse = GatewayMessage.Split('|');
                var ObjMessageKind = new OnSuccesCall
                {
                    Message = ObjGatewayResponse[0],
                };

                // Only Trim is applied here, so TransID must match case exactly, unlike success
                // and failure, which are also lowercased.
                if (ObjMessageKind.Message.Trim() == "TransID")
                {
                    var ObjTxnUpdate = new UpdatePayUTxnid
                    {
                        OrderId = ObjGatewayResponse[2],
                        TxnId = ObjGatewayResponse[1],
                        hash = ObjGatewayResponse[3]
                    };

                    // Posts the transaction ids to the server and deserializes the reply as
                    // PayGatewayDetails; the page display is not changed in this branch.
                    var UpdateTran = await WebServiceCall.GetDataFromAPI("UpdateTransaction", ObjTxnUpdate);
                    var Result = Newtonsoft.Json.JsonConvert.DeserializeObject<PayGatewayDetails>(UpdateTran);
                }
                else if (ObjMessageKind.Message.Trim().ToLower() == "success")
                {
                    // The UI changes are queued on the main thread whatever thread delivers the
                    // message, so their exceptions are caught by the inner try rather than the
                    // outer one.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            IsSuccess = true;

                            hybridWebView.IsVisible = false;
                            GrdPaymentDetails.IsVisible = true;

                            BoxTransMsg.BackgroundColor = Color.FromHex("#95B75D");
                            // Index 5 carries the text shown to the user, so a result message
                            // needs at least six fields; index 4 is not read.
                            lblTransMsg.Text = ObjGatewayResponse[5];


                            ObjPaymentStatus.Clear();
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Order Id", Values = ObjGatewayResponse[1] });
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Payment Id", Values = ObjGatewayResponse[2] });
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Amount", Values = ObjGatewayResponse[3] });
                            // The timestamp is the device's local time when the message is
                            // handled, day first, with a 12-hour clock and an AM/PM designator.
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Date And Time", Values = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") });
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Status", Values = ObjGatewayResponse[0] });

                            List_PaymentDetails.ItemsSource = ObjPaymentStatus;

                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("PaymentGatewayWebView MakePayment - OnSuccess : " + ex.Message);
                        }
                    });
                }
                else if (ObjMessageKind.Message.Trim().ToLower() == "failure")
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {

                            // Resetting to false means a failure after an earlier success stops
                            // the close button from raising PopupClose.
                            IsSuccess = false;
                            hybridWebView.IsVisible = false;
                            GrdPaymentDetails.IsVisible = true;
                            BoxTransMsg.BackgroundColor = Color.FromHex("#b64645");
                            lblTransMsg.Text = ObjGatewayResponse[5];

                            ObjPaymentStatus.Clear();
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Order Id", Values = ObjGatewayResponse[1] });
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Payment Id", Values = ObjGatewayResponse[2] });
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Amount", Values = ObjGatewayResponse[3] });
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Date And Time", Values = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") });
                            ObjPaymentStatus.Add(new PaymentGateWayStatus() { HeaderName = "Status", Values = ObjGatewayResponse[0] });
                            List_PaymentDetails.ItemsSource = ObjPaymentStatus;
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("PaymentGatewayWebView MakePayment - OnFailure : " + ex.Message);
                        }
                    });
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("PaymentGatewayWebView MakePayment : " + ex.Message);
            }
        }

        /// <summary>
        /// Shared across all cells and flipped each time one appears, so colours alternate by the
        /// order in which cells appear rather than by item position.
        /// </summary>
        bool IsRowEven = false;
        private void Cell_OnAppearing(object sender, EventArgs e)
        {
            try
            {
                ViewCell cell = (ViewCell)sender;
                if (cell.View != null)
                {

                    if (IsRowEven)
                        cell.View.BackgroundColor = Color.FromHex("#262632");
                    else
                        cell.View.BackgroundColor = Color.FromHex("#292D33"); 

                }
                // The toggle runs even when the cell has no view, so a view-less cell still uses
                // up one colour slot.
                IsRowEven = !IsRowEven;
            }
            catch (Exception)
            {
            }
        }

        private void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = e.Item;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PaymentGatewayWebView-Handle_ItemTapped " + ex.Message);
            }
        }


        async void OnBtnClosePage(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Listeners are told only after a successful payment; in every case the page is
                // then popped from the modal stack.
                if (IsSuccess)
                    PopupClose?.Invoke();

                await Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("PaymentGatewayWebView OnBtnConfirmPopup : " + ex.Message);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                // Returning true while the popup's IsPageOpen flag is set swallows the press
                // without stacking a second popup.
                if (ObjClosePaymentPage != null && ObjClosePaymentPage.IsPageOpen)
                {
                    return true;
                }
                // The popup is pushed asynchronously on the main thread, and the method returns
                // true straight away, so the platform does not perform its own back navigation.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        ObjClosePaymentPage = new ClosePaymentGatewayPopup();
                        // Closing through the popup pops this page without animation and does not
                        // raise PopupClose, even after a success.
                        ObjClosePaymentPage.PopupClose += PopupCloseCommand;
                        ObjClosePaymentPage.IsPageOpen = true;
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(ObjClosePaymentPage);
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error PaymentGatewayWebView-OnBackButtonPressed[INNER] " + ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PaymentGatewayWebView-OnBackButtonPressed " + ex.Message);
            }
            return true;
        }


        public class PaymentGateWayStatus : ChangePropertyClass
        {
            public string HeaderName { get; set; }
            public string Values { get; set; }
        }

        private async Task PopupCloseCommand()
        {
            try
            {
                await Navigation.PopModalAsync(false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PaymentGatewayWebView-PopupCloseCommand " + ex.Message);
            }
        }
    }
}
