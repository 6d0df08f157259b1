using System.Collections.Generic;
using torvivex.Models;
using torvivex.ViewModels;
using Xamarin.Forms;

namespace torvivex
{
    public class App : Application
    {
        public static MainUserViewModel objMainUserViewModel;
        public static List<PlayerCards> PlayerCardsList = new List<PlayerCards>();
    }
}
