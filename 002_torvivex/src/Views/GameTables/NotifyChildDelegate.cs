/*
 * Async callback that receives CmdEventArgs; it is distinct from the Lobby delegate of the same
 * name, which takes Object.
 */
namespace torvivex.Views.GameTables
{
    using System.Threading.Tasks;
    public delegate Task NotifyChildDelegate(CmdEventArgs obj);
}
