/*
 * Keys for one refresh message and four screens; every value is the same text as its constant's
 * name.
 */
namespace torvivex.Utility
{
    public class Constants
    {
        public const string MSG_GM_REFRESH = "MSG_GM_REFRESH";
        public const string SCREEN_LOBBY_PAGE = "SCREEN_LOBBY_PAGE";
        public const string SCREEN_TOURNEY_PAGE = "SCREEN_TOURNEY_PAGE";
        public const string SCREEN_CASHIER_PAGE = "SCREEN_CASHIER_PAGE";
        public const string SCREEN_PROFILE_PAGE = "SCREEN_PROFILE_PAGE";
    }
}
