namespace torvivex.Models
{
    /// <summary>
    /// One player in a table's waiting list, as GetWaitingPlayersList returns it.
    /// </summary>
    public class WaitingPlayerListDetails
    {
        public string ProfileImageURL { get; set; }
        public string NickName { get; set; }
        public string UserId { get; set; }
        public string ClubName { get; set; }
    }
}
