/*
 * Async popup callbacks: one takes string parameters, the other takes none. Both return a Task.
 */
namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    using System.Threading.Tasks;
    public delegate Task PopupCommandDelegate(string[] objCommandParameter);
    public delegate Task PopupCloseDelegate();
}
