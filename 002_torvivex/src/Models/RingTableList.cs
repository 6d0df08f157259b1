/*
 * Named List of Table entries, with no added members.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class RingTableList : List<Table>
    {
    }
}
