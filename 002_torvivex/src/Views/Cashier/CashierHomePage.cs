namespace torvivex.Views.Cashier
{
    /// <summary>
    /// The cashier, opened on one of its tabs (e.g. "DEPOSIT" from the tournament registration).
    /// Its deposit / withdraw / history tabs are not in the tree yet (the cashier issue), so the
    /// page holds only the tab it was opened on.
    /// </summary>
    public partial class CashierHomePage : Xamarin.Forms.ContentPage
    {
        public string SelectedTab;

        public CashierHomePage(string TabName)
        {
            SelectedTab = TabName;
            Title = TabName;
        }

        private sealed partial class yp
        {
            internal object[] parentValues;
        }
    }
}
