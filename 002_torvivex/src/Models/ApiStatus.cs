namespace torvivex.Models
{
    /// <summary>
    /// The server's answer to a profile call: status 1 is yes (saved, zero price, admin).
    /// </summary>
    public class ApiStatus
    {
        public int status { get; set; }
    }
}
