/*
 * A plain List of tickets, each with number, value and tournament id as strings.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourTicketList : List<TourTicket>
    {
    }

    public class TourTicket
    {
        public string TicketNo { get; set; }
        public string TicketValue { get; set; }
        public string TournamentID { get; set; }

    }
}
