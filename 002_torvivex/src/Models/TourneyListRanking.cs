/*
 * A plain List of RunningTourneyInfoListRanking rows, with no added members.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyListRanking : List<RunningTourneyInfoListRanking>
    {
    }
}
