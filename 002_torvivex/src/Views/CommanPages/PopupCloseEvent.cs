/*
 * Parameterless void callback signature, so handlers receive no data about the close.
 */
namespace torvivex.Views.CommanPages
{
    public delegate void PopupCloseEvent();
}
