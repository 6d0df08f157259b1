namespace torvivex.Models
{
    /// <summary>
    /// Names the table whose waiting list GetWaitingPlayersList returns.
    /// </summary>
    public class AuthorisedFilter
    {
        public string TableId { get; set; }
    }
}
