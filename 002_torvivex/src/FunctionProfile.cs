namespace torvivex
{
    /// <summary>
    /// Profile-wide display flags the menus set before opening another view.
    /// </summary>
    public static class FunctionProfile
    {
        /// <summary>
        /// Whether the hall menu opens with its background reversed.
        /// </summary>
        public static bool BackgroundReversed;
    }
}
