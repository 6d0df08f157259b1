/*
 * An empty class; it declares no members and holds no state.
 */
namespace torvivex.Env
{
    public class GameLobbyItemLandscapeTemplateSelctor
    {
    }
}
