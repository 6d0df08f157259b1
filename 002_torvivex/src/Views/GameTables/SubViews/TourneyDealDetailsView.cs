using System;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    public class TourneyDealDetailsView : ContentView
    {
    }
}
