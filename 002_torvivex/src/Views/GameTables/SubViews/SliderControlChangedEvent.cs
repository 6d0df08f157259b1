/*
 * Callback that carries a slider value as a double.
 */
namespace torvivex.Views.GameTables.SubViews
{
    public delegate void SliderControlChangedEvent(double SliderValue);
}
