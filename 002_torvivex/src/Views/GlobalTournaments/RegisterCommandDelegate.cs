
/*
 * Parameterless void callback signature for tournament registration commands.
 */
namespace torvivex.Views.GlobalTournaments
{
    public delegate void RegisterCommandDelegate();
}
