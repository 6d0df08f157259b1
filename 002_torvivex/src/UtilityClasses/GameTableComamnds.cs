namespace torvivex
{
    public static class GameTableComamnds
    {
    }
}
