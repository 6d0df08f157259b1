namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// One card image of a found hand's WinnerCards, read as HandHistoryFaceCards reads a street's
    /// cards; the parameter is the index ("0" to "6").
    /// </summary>
    public class HandVisualizerWinCards : HandHistoryFaceCards
    {
    }
}
