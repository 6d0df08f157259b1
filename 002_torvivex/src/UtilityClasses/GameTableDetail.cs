/*
 * An empty subclass of ChangePropertyClass that adds nothing to it.
 */
using torvivex.Models;

namespace torvivex.UtilityClasses
{
    public class GameTableDetail : ChangePropertyClass
    {
    }
}
