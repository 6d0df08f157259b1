using torvivex.Views.Menu;
using Xamarin.Forms;

namespace torvivex.Views.IPhone
{
    /// <summary>
    /// The lobby menu as a bar across the top, as iPhones show it: the same items as MenuOption and
    /// a close key that raises OnIMenuClicked.
    /// </summary>
    public class IPhoneMenuOption : ContentView
    {
        public event CareerMenuDelegate OnMenuClicked;
        public event GlobalMenunDelegate OnIMenuClicked;

        public IPhoneMenuOption()
        {
            var ObjBar = new StackLayout { Orientation = StackOrientation.Horizontal, BackgroundColor = Color.FromHex("#E6101010") };
            foreach (string Item in MenuOption.MenuItems)
            {
                var ObjItem = new Button { Text = Item };
                ObjItem.Clicked += (s, e) => OnMenuClicked?.Invoke(Item);
                ObjBar.Children.Add(ObjItem);
            }
            var ObjClose = new Button { Text = "X" };
            ObjClose.Clicked += (s, e) => OnIMenuClicked?.Invoke(true);
            ObjBar.Children.Add(ObjClose);
            Content = ObjBar;
        }
    }
}
