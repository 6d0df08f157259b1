using System;

namespace torvivex.UtilityClasses
{
    public static class StringExtensions
    {
        /// <summary>
        /// The number the text holds; text that is no number throws.
        /// </summary>
        public static int ToInt(this string Value)
        {
            return Convert.ToInt32(Value);
        }
    }
}
