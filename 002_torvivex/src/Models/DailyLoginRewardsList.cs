/*
 * An empty model class with no members or data of its own.
 */
namespace torvivex.Models
{
    public class DailyLoginRewardsList
    {
    }
}
