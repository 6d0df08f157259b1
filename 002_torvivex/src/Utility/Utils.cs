using System;
using torvivex.UtilityClasses;

namespace torvivex.Utility
{
    public class Utils
    {
        /// <summary>
        /// Refresh interval of the lobby's table list, in milliseconds.
        /// </summary>
        public const int ONLINE_USER_SYNC_DUR = 30000;
        public const int ONLINE_USER_SYNC_BLCK_TIKKA = 30000;

        /// <summary>
        /// Milliseconds since the device started.
        /// </summary>
        public static long GetCurrentTick()
        {
            return Environment.TickCount64;
        }

        public static double GetDisplayFactor()
        {
            return App.DSF;
        }

        public static double GetCheckBoxMaxSize()
        {
            return 40 * App.DSF;
        }

        public static double GetCheckBoxMinSize()
        {
            return 20 * App.DSF;
        }

        public static double GetPanelSizeScale()
        {
            return App.ConvertWidthPixelsToDp((int)Xamarin.Forms.Device.Info.PixelScreenSize.Width) / 3;
        }

        /// <summary>
        /// Exceptions are reported to the game server's client log.
        /// </summary>
        public static void LogException(string PageName, string MethodName, string Exception, string Extra)
        {
            ModCommon.TraceLog("Error " + PageName + "-" + MethodName + " " + Exception + " " + Extra);
        }
    }
}
