namespace torvivex
{
    /// <summary>
    /// Font sizes of the tournament lobby's rows and cards that App does not declare yet. They
    /// belong with App's other DefaultFontSize fields and move there when App.cs takes them.
    /// </summary>
    public static class AppFontSizes
    {
        extension(App)
        {
            public static double DefaultFontSize11 => 11;
            public static double DefaultFontSize25 => 25;
        }
    }
}
