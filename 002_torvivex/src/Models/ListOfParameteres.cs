namespace torvivex.Models
{
    public class ListOfParameteres
    {
        public int SkinID { get; set; }
        public int TourID { get; set; }
        public string PlayerName { get; set; }
        public long UserId { get; set; }
    }
}
