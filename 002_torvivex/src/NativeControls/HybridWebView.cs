using System;
using torvivex.Models;
using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// Web view whose page can call back into the app: the platform part loads the payment gateway
    /// with objPayGatewayDetails and passes each string the page's script sends to InvokeAction,
    /// which hands it to the action the page registered.
    /// </summary>
    public class HybridWebView : WebView
    {
        Action<string> action;

        public PayGatewayDetails objPayGatewayDetails { get; set; }

        public void RegisterAction(Action<string> callback)
        {
            action = callback;
        }

        /// <summary>
        /// Called by the platform part with the string the page's script sent.
        /// </summary>
        public void InvokeAction(string data)
        {
            if (action == null || data == null)
                return;
            action.Invoke(data);
        }
    }
}
