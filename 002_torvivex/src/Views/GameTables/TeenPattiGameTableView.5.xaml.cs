using System;
using Xamarin.Forms;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        public void Dispose()
        {
        }
    }
}
