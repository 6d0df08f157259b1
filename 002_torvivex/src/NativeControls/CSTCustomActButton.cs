using System;
using Xamarin.Forms;

namespace torvivex.NativeControls
{
    public class CSTCustomActButton : ContentView
    {
    }
}
