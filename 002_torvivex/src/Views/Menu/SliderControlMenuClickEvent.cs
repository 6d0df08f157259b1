/*
 * Same signature as the SubViews delegate of this name, yet the two types are distinct.
 */
namespace torvivex.Views.Menu
{
    public delegate void SliderControlMenuClickEvent(string ActionType);
}
