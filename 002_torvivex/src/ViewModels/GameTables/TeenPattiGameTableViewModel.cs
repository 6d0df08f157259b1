using System;
using Xamarin.Forms;

namespace torvivex.ViewModels.GameTables
{
    public class TeenPattiGameTableViewModel : Models.ChangePropertyClass
    {
    }
}
