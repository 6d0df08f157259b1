namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Define the files for sounds. Use this instead of string literal
    /// </summary>
    public enum Soundfile
    {
        /// <summary>
        /// Members take implicit values from 0, so inserting one shifts every later value.
        /// </summary>
        ALLIN,
        DealCCard,
        DealCard,
        Check,
        Bet,
        Raise,
        Call,
        Fold,
        Pot,
        Actionend,
        Actionstart,
        Slider,
        EndTurn,
        BetBar,
        Screenshot,
        Cardshuff,
        YourTurn,
        Win,
        Pack,
        /// <summary>
        /// Last member, with the value 19, which equals the number of members before it.
        /// </summary>
        Count
    }
}
