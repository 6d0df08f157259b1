namespace torvivex.Models
{
    public class HandVisualizerDataList
    {
    }
}
