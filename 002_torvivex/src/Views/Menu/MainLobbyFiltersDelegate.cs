/*
 * Callback that passes one string named CareerMenuName, like CareerMenuDelegate's parameter.
 */
namespace torvivex.Views.Menu
{
    public delegate void MainLobbyFiltersDelegate(string CareerMenuName);
}
