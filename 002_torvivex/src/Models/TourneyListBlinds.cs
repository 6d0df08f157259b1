/*
 * A plain List of RunningTourneyInfoBlinds rows, with no added members.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyListBlinds : List<RunningTourneyInfoBlinds>
    {
    }
}
