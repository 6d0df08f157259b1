/*
 * Callback that passes a single click flag; the declared type is TableMenunDelegate, not the file
 * name.
 */
namespace torvivex.Views.GameTables.SubViews
{
    public delegate void TableMenunDelegate(bool IsClick);
}
