namespace torvivex.ResourceWrapper
{
    public class AutoPopupTournamentClass
    {
    }
}
