/*
 * An empty interface: implementing it requires no members.
 */
namespace torvivex.Env
{
    public interface IDialogNotifier
    {
    }
}
