/*
 * Alert display contract with long, short, top and bottom variants; top and bottom take scaleY,
 * which defaults to 100.
 */
namespace torvivex.UtilityClasses
{
    public interface IMessage
    {
        void LongAlert(string message);
        void ShortAlert(string message);
        void LongTopAlert(string message,int scaleY = 100);

        void LongBottomAlert(string message,int scaleY = 100);
    }
}
