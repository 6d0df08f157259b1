using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace torvivex.Helpers
{
    /// <summary>
    /// The player's saved settings, kept by the settings plug-in across runs of the app.
    /// </summary>
    public static class SettingsImplementationChanges
    {
        static ISettings AppSettings => CrossSettings.Current;

        public static string CARDDECK
        {
            get => AppSettings.GetValueOrDefault(nameof(CARDDECK), "facecards2");
            set => AppSettings.AddOrUpdateValue(nameof(CARDDECK), value);
        }

        /// <summary>
        /// The signed-in player's e-mail and password, saved at sign-in.
        /// </summary>
        public static string UserEmail
        {
            get => AppSettings.GetValueOrDefault(nameof(UserEmail), "");
            set => AppSettings.AddOrUpdateValue(nameof(UserEmail), value);
        }

        public static string Password
        {
            get => AppSettings.GetValueOrDefault(nameof(Password), "");
            set => AppSettings.AddOrUpdateValue(nameof(Password), value);
        }
    }
}
