/*
 * A plain List of RunningTourneyTopInfo entries, used by RecdTourneyListFinalList.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyListTopInfo : List<RunningTourneyTopInfo>
    {
    }
}
