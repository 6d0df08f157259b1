/*
 * An empty class: it declares no members and does nothing.
 */
namespace torvivex.Env
{
    public class ConverterDict2Img
    {
    }
}
