/*
 * Numeric codes for game variants. Explicit assignments leave gaps, so the values are not
 * contiguous.
 */
namespace torvivex.UtilityClasses
{
    public enum GameType
    {
        TEXAS = 1,
        OMAHA,
        OMAHAHILO,
        /// <summary>
        /// Jumps to 6, so 4 and 5 are unused; the following members count on from here, making
        /// TEENPATTI 7.
        /// </summary>
        OMAHACAPADO = 6,
        TEENPATTI,
        TEXASSTT,
        TEXASMTT,
        OMAHASTT,
        OMAHAMTT,
        TEXASRIT = 13,
        OMAHARIT,
        OMAHA5 = 18,
        OMAHA5RIT,
        SHORTDECKTEXAS,
        BIGO,
        OMAHA6 = 23,
        OMAHA6RIT,
        OMAHA7,
        OMAHA7RIT
    }
}
