namespace torvivex.Helper
{
    /// <summary>
    /// Device service, registered by the platform head with DependencyService: whether the phone
    /// has a network connection.
    /// </summary>
    public interface IConnectiviy
    {
        bool IsInternet();
    }
}
