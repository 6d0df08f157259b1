/*
 * Same shape as ButtonClickDelegate: an action-type string plus a double value.
 */
namespace torvivex.Views.GameTables.SubViews
{
    public delegate void RadioButtonCheckedDelegate(string ActionType, double ActionValue);
}
