using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// What the app learns about the device as it starts.
    /// </summary>
    public static class Initialization
    {
        /// <summary>
        /// The screen's size in device-independent units, e.g. 375 wide on an iPhone 8.
        /// </summary>
        public static Size deviceDim => Device.Info.ScaledScreenSize;
    }
}
