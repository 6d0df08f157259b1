/*
 * Seat and board-stage codes numbered from 1: DEALER is 1, so CUTOFF is 13 and SBDEALER is 17.
 */
namespace torvivex.UtilityClasses
{
    public enum PlayerGamePosition
    {
        DEALER=1,
        SB,
        BB,
        UTG,
        UTG1,
        UTG2,
        UTG3,
        UTG4,
        MP1,
        MP2,
        MP3,
        MP4,
        CUTOFF,
        FLOPCARDS,
        TURNCARDS,
        RIVERCARDS,
        SBDEALER

    };
}
