/*
 * Wraps one DailyLoginRewardsList in a single property, ObjRewardsList.
 */
namespace torvivex.Models
{
    public class DailyLoginRewards
    {
        public DailyLoginRewardsList ObjRewardsList { get; set; }
    }
}
