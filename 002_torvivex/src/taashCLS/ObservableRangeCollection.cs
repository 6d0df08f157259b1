using System.Collections.ObjectModel;

namespace torvivex.taashCLS
{
    /// <summary>
    /// An observable collection of the lobby's lists.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
    }
}
