using System;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    public class CSTNotificationBox : ContentView
    {
    }
}
