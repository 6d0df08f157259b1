using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyList1 : List<RunningTourneyInfoList1>
    {
    }
}
