/*
 * Holds one key and value string pair for display.
 */
namespace torvivex.Views.Cashier
{
    public class WithdrawData
    {
	    public string DisplayKey { get; set; }
	    public string DisplayValue { get; set; }

	    /// <summary>
	    /// Both properties stay null until assigned.
	    /// </summary>
	    public WithdrawData()
	    {

	    }
    }
}
