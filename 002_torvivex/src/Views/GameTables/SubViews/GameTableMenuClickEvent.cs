/*
 * Callback that passes one action-type string from a table menu click.
 */
namespace torvivex.Views.GameTables.SubViews
{
    public delegate void GameTableMenuClickEvent(string ActionType);
}
