/*
 * Parameterless void callback signature used as a plain notification.
 */
namespace torvivex.Views.CommanPages
{
    public delegate void FromCallChangeEvent();
}
