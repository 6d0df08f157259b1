/*
 * Parameterless void callback signature that carries no data to its handlers.
 */
namespace torvivex.Views.GameTables
{
    public delegate void SeenCardDelegate();
}
