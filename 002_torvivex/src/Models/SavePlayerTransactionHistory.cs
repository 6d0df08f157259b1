/*
 * Records one credit transfer between two parties. Each side has a type string, a long id and a
 * current-credit balance. The object also holds the amount, transaction and operation types, club,
 * agent, details and IP address.
 */
namespace torvivex.Models
{
    public class SavePlayerTransactionHistory
    {
        public int SkinId { get; set; }
        public long ClubId { get; set; }
        public string FromType { get; set; }
        public string ToType { get; set; }
        public long FromID { get; set; }
        public long ToID { get; set; }
        public string TransType { get; set; }
        public double CreditAmount { get; set; }
        public string Details { get; set; }
        public string IP { get; set; }
        public double FromCurrentCredit { get; set; }
        public double ToCurrentCredit { get; set; }
        public string OperationType { get; set; }
        public long AgentUserId { get; set; }
    }
}
