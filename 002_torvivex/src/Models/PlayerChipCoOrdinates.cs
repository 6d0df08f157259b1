namespace torvivex.Models
{
    /// <summary>
    /// A point on the table, in the same translation units as the views it positions (seats, chip
    /// stacks, dealer button).
    /// </summary>
    public class PlayerChipCoOrdinates
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
