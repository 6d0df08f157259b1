using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// The app's saved state, kept by the settings plug-in across runs of the app.
    /// </summary>
    public static class Settings
    {
        static ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// True until the player first changes the tournament lobby's view; until then the lobby
        /// shows the "Drag down to change view" hint.
        /// </summary>
        public static bool AppLaunchFirstTime
        {
            get => AppSettings.GetValueOrDefault(nameof(AppLaunchFirstTime), true);
            set => AppSettings.AddOrUpdateValue(nameof(AppLaunchFirstTime), value);
        }
    }
}
