using System;
using Xamarin.Forms;

namespace torvivex.Models
{
    public class AskCreditData
    {
    }
}
