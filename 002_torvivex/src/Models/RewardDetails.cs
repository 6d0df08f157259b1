/*
 * An empty model class that declares no members or data at all.
 */
namespace torvivex.Models
{
    public class RewardDetails
    {
    }
}
