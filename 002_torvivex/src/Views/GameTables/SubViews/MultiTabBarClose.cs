/*
 * Parameterless void callback, so handlers get no detail about what closed.
 */
namespace torvivex.Views.GameTables.SubViews
{
    public delegate void MultiTabBarClose();
}
