/*
 * A plain List of RunningTourneyInfoPrize rows, with no added members.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyListPrize : List<RunningTourneyInfoPrize>
    {
    }
}
