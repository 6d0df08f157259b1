namespace torvivex.taashCLS
{
    /// <summary>
    /// A message sent to the player's phone, e.g. a club's popup message.
    /// </summary>
    public class MobileMessage
    {
        public string msgID { get; set; }
    }
}
