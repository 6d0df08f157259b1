/*
 * Pairs a numeric skin id with a client type string.
 */
namespace torvivex.Models
{
    public class ClientFilter
    {
        public int SkinID { get; set; }
        public string ClientType { get; set; }
    }
}
