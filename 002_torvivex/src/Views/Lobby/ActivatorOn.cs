/*
 * Async parameterless callback that returns a Task for callers to await.
 */
using System.Threading.Tasks;

namespace torvivex.Views.Lobby
{
    public delegate Task ActivatorOn();
}
