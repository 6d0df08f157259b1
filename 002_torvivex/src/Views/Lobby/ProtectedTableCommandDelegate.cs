/*
 * Async callback that receives one boolean parameter and returns a Task.
 */
namespace torvivex.Views.Lobby
{
    using System.Threading.Tasks;
    public delegate Task ProtectedTableCommandDelegate(bool ObjParameter);
}
