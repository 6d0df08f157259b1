/*
 * Callback that passes a career menu name as a string.
 */
namespace torvivex.Views.Menu
{
    public delegate void CareerMenuDelegate(string CareerMenuName);
}
