/*
 * Holds table filter criteria: GameSpeed, Limit, Players and Stakes are arrays of chosen values,
 * SkinID is an int, and isWantVariantList is a bool beside the single-string options.
 */
namespace torvivex.Models
{
    public class TableFilter
    {
        public string[] GameSpeed { get; set; }
        public string[] Limit { get; set; }
        public string[] Players { get; set; }
        public string[] Stakes { get; set; }
        
        public string PT { get; set; }
        public string HE { get; set; }
        public string HF { get; set; }
        public string MoneyType { get; set; }
        public int SkinID { get; set; }
        public string PlayerName { get; set; }
        public string GameVariant { get; set; }
        public bool isWantVariantList { get; set; }
    }
}
