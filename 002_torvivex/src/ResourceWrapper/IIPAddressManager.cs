namespace torvivex.ResourceWrapper
{
    /// <summary>
    /// Device service, registered by the platform head with DependencyService.
    /// </summary>
    public interface IIPAddressManager
    {
        string GetIPAddress();
    }
}
