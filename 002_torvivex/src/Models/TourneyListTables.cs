/*
 * A plain List of RunningTourneyInfoTables rows, with no added members.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyListTables : List<RunningTourneyInfoTables>
    {
    }
}
