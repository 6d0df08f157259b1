namespace torvivex.Models
{
    public class AdminMessage
    {
    }
}
