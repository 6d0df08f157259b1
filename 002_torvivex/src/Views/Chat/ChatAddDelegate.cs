/*
 * Async callback that receives one ChatLine and returns a Task for callers to await.
 */
namespace torvivex.Views.Chat
{
    using torvivex.Models;
    using System.Threading.Tasks;
    public delegate Task ChatAddDelegate(ChatLine ChatCommand);
}
