/*
 * Bundles skin, user id, nickname, operation mode and a numeric offset into one filter object.
 */
namespace torvivex.Models
{
    public class CommonFilter
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string Nickname { get; set; }
        public string OperationMode { get; set; }
        public int Offset { get; set; }

    }
}
