/*
 * The lobby's filter choices are held as static, app-wide state, so every page that reads or
 * changes them shares the same values. The booleans start false.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    /// <summary>
    /// The lobby's current filter choices, sent with each table-list request.
    /// </summary>
    public static class LobbyFilters
    {
        public static string GameVariant = "All Variants";
        public static string Moneytype = "P";
        public static bool b_HideFullTbl;
        public static bool b_HideEmptyTbl;
        public static bool b_PrivateTbl;
        /// <summary>
        /// Each list is created once here and starts empty, so it is not null unless something
        /// reassigns it.
        /// </summary>
        public static List<string> l_GameSpeed = new List<string>();
        public static List<string> l_LimitType = new List<string>();
        public static List<string> l_PlayersType = new List<string>();
        public static List<string> l_StakesType = new List<string>();
    }
}
