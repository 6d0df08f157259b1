using System;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    public class KeepAliveCtrGrid : Grid
    {
    }
}
