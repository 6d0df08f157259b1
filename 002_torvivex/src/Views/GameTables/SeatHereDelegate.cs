/*
 * Callback that carries a seat number and an action-type string.
 */
namespace torvivex.Views.GameTables
{
    public delegate void SeatHereDelegate(int SeatNo,string ActionType);
}
