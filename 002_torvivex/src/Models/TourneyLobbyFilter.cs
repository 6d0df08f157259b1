/*
 * Identifies a tournament and user with string ids, a long UserId, an operation mode and a
 * DateTime NewStartDate.
 */
using System;

namespace torvivex.Models
{
    public class TourneyLobbyFilter
    {
        public string TourId { get; set; }
        public string LoginName { get; set; }
        public long UserId { get; set; }
        public string SkinID { get; set; }
        public string OperationMode { get; set; }
        public DateTime NewStartDate { get; set; }
    }
}
