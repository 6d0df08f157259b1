/*
 * Seat state codes with explicit values 1 through 8, so a default of 0 matches no member.
 */
namespace torvivex.UtilityClasses
{
    public enum PlayerState
    {
        HIDE = 1,
        AVIALABLETOSEAT = 2,
        RESERVED = 3,
        SEATED = 4,
        SITOUT = 5,
        OCCUPIED = 6,
        NOTAVIALABLETOSEAT = 7,
        EMPTYICON = 8
    }

}
