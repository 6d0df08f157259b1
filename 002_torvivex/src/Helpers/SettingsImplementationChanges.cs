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
    }
}
