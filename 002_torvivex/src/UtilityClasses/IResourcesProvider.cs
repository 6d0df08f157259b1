using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// An element that holds resources, looked up by the code-built templates; IsResourcesCreated
    /// tells whether it has a dictionary yet.
    /// </summary>
    public interface IResourcesProvider
    {
        bool IsResourcesCreated { get; }
        ResourceDictionary Resources { get; }
    }
}
