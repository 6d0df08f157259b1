namespace torvivex.ResourceWrapper
{
    /// <summary>
    /// Request of GetClientDetails: the encrypted "1|skin|random" token.
    /// </summary>
    public class ClientVerion
    {
        public string ClientToken { get; set; }
    }
}
