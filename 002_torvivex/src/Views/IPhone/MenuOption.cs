using System;
using torvivex.UtilityClasses;
using torvivex.Views.Menu;
using Xamarin.Forms;

namespace torvivex.Views.IPhone
{
    /// <summary>
    /// The lobby's side menu; a tap on an item raises OnMenuClicked with its name.
    /// </summary>
    public class MenuOption : GTSlideMenuView
    {
        public static readonly string[] MenuItems = { "FILTER", "CASH GAMES", "TOURNAMENTS", "CASHIER", "PROFILE", "LOGOUT" };

        public event CareerMenuDelegate OnMenuClicked;

        public bool IsMenuVisible => IsVisible;

        public MenuOption()
        {
            var ObjMenu = new StackLayout { BackgroundColor = Color.FromHex("#E6101010"), Padding = 10 };
            foreach (string Item in MenuItems)
            {
                var ObjItem = new Button { Text = Item };
                ObjItem.Clicked += (s, e) => OnMenuClicked?.Invoke(Item);
                ObjMenu.Children.Add(ObjItem);
            }
            Content = ObjMenu;
        }

        /// <summary>
        /// The items every lobby handles alike (all but FILTER): each asks App for its page.
        /// </summary>
        public static void SendToApp(string MenuName)
        {
            App ObjApp = (App)Application.Current;
            switch (MenuName)
            {
                case "CASH GAMES":
                    MessagingCenter.Send(ObjApp, "SETCASHGAMEPAGE");
                    break;
                case "TOURNAMENTS":
                    MessagingCenter.Send(ObjApp, "SETTURNIESPAGE");
                    break;
                case "CASHIER":
                    MessagingCenter.Send(ObjApp, "OpenCashierPage");
                    break;
                case "PROFILE":
                    MessagingCenter.Send(ObjApp, "SETPROFILEPAGE");
                    break;
                case "LOGOUT":
                    MessagingCenter.Send(ObjApp, "ShowLogoutPage", App.objMainUserViewModel.UserEmail);
                    break;
            }
        }

        /// <summary>
        /// Closes the menu when its page goes away.
        /// </summary>
        public void RemoveEvent()
        {
            IsVisible = false;
        }
    }
}
