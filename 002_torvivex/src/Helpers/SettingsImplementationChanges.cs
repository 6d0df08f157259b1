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

        /// <summary>
        /// The table chat's colours (#RRGGBB) for the dealer's lines, the players' lines and the
        /// winning text, and its font size (Small, Medium or Large), saved by the chat settings.
        /// </summary>
        public static string DealerChatColor
        {
            get => AppSettings.GetValueOrDefault(nameof(DealerChatColor), DefaultDealerChatColor);
            set => AppSettings.AddOrUpdateValue(nameof(DealerChatColor), value);
        }

        public static string PlayerChatColor
        {
            get => AppSettings.GetValueOrDefault(nameof(PlayerChatColor), DefaultPlayerChatColor);
            set => AppSettings.AddOrUpdateValue(nameof(PlayerChatColor), value);
        }

        public static string WinningTextColor
        {
            get => AppSettings.GetValueOrDefault(nameof(WinningTextColor), DefaultWinningTextColor);
            set => AppSettings.AddOrUpdateValue(nameof(WinningTextColor), value);
        }

        public static string ChatFontSize
        {
            get => AppSettings.GetValueOrDefault(nameof(ChatFontSize), DefaultChatFontSize);
            set => AppSettings.AddOrUpdateValue(nameof(ChatFontSize), value);
        }

        /// <summary>
        /// The chat settings' values before the player changes them, which their reset brings back.
        /// </summary>
        public const string DefaultDealerChatColor = "#FFD700";
        public const string DefaultPlayerChatColor = "#FFFFFF";
        public const string DefaultWinningTextColor = "#00FF00";
        public const string DefaultChatFontSize = "Medium";

        /// <summary>
        /// The pre-flop preset: Disable, Min or BigBlind.
        /// </summary>
        public static string PreFlopPreset
        {
            get => AppSettings.GetValueOrDefault(nameof(PreFlopPreset), "Disable");
            set => AppSettings.AddOrUpdateValue(nameof(PreFlopPreset), value);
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
