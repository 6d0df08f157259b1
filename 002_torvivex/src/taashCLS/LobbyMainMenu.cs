namespace torvivex.taashCLS
{
    /// <summary>
    /// The lobby's main menu state, shared by every tournament lobby.
    /// </summary>
    public class LobbyMainMenu
    {
    }
}
