using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace torvivex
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

        /// <summary>
        /// How the player sits at a table: SITMINILIMIT or SITMAXLIMIT buy in at once with the
        /// table's limit; anything else opens the buy-in popup.
        /// </summary>
        public static string DefaultCreditSit
        {
            get => AppSettings.GetValueOrDefault(nameof(DefaultCreditSit), "");
            set => AppSettings.AddOrUpdateValue(nameof(DefaultCreditSit), value);
        }

        public static bool DisableEmoticons
        {
            get => AppSettings.GetValueOrDefault(nameof(DisableEmoticons), false);
            set => AppSettings.AddOrUpdateValue(nameof(DisableEmoticons), value);
        }

        public static bool IsDisablePopup
        {
            get => AppSettings.GetValueOrDefault(nameof(IsDisablePopup), false);
            set => AppSettings.AddOrUpdateValue(nameof(IsDisablePopup), value);
        }

        public static string TABLENAME
        {
            get => AppSettings.GetValueOrDefault(nameof(TABLENAME), "GameTable1");
            set => AppSettings.AddOrUpdateValue(nameof(TABLENAME), value);
        }
    }
}
