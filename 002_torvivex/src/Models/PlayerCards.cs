namespace torvivex.Models
{
    public class PlayerCards
    {
    }
}
