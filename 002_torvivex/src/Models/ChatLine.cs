using Xamarin.Forms;

namespace torvivex.Models
{
    /// <summary>
    /// One line of the table's chat: who said it and what, in the colour and size it is shown in.
    /// </summary>
    public class ChatLine
    {
        public string PlayerName { get; set; }
        public string Message { get; set; }
        public Color TextColor { get; set; }
        public double FontSize { get; set; }
    }
}
