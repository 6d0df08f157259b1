namespace torvivex.Models
{
    /// <summary>
    /// One line of the table's chat: who said it and what.
    /// </summary>
    public class AdminMessage
    {
        public string PlayerName { get; set; }
        public string Message { get; set; }
    }
}
