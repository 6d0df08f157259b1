using System;

namespace torvivex
{
    public static class AppVariables
    {
        /// <summary>
        /// Game id of Teen Patti, the game a quick start opens.
        /// </summary>
        public const int QUICK_TEENPATTI_ID = 7;
        public const bool IS_BALCK_TIKKA = false;

        /// <summary>
        /// The app plays no background music, so no page needs to lower it.
        /// </summary>
        public static bool IsNeedDisableMusicInPages()
        {
            return false;
        }
    }

    /// <summary>
    /// Lowers background music while a page is open; the app plays none, so there is nothing to lower.
    /// </summary>
    public class MusicDuckHelper
    {
        public static MusicDuckHelper Instance { get; } = new MusicDuckHelper();

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }

    public static class MRGestures
    {
        /// <summary>
        /// Time of the last tap on a list item, reported by the gesture library.
        /// </summary>
        public static DateTime LastItemTap;

        public static DateTime GetLastItemTap()
        {
            return LastItemTap;
        }
    }
}
