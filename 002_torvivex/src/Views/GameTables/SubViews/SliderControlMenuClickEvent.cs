/*
 * Action-type string callback; a delegate with the same name also exists in torvivex.Views.Menu.
 */
namespace torvivex.Views.GameTables.SubViews
{
    public delegate void SliderControlMenuClickEvent(string ActionType);
}
