/*
 * Callback that passes an action type with a float minimum, unlike its double-valued siblings.
 */
namespace torvivex.Views.GameTables.SubViews
{
    public delegate void OnBetbarValueChangeDelegate(string ActionType, float minval);
}
