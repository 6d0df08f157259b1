/*
 * Async callback that receives one string parameter and returns a Task to await.
 */
namespace torvivex.Views.GameTables
{
    using System.Threading.Tasks;
    public delegate Task ImageChanged(string paramObject);
}
