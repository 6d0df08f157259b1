using System;
using Xamarin.Forms;

namespace torvivex
{
    public class CSTActionControl : ContentView
    {
    }
}
