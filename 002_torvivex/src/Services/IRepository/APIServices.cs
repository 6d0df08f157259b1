namespace torvivex.Services.IRepository
{
    /// <summary>
    /// The web API service a page makes when it appears; its calls are made through CallApis.
    /// </summary>
    public class APIServices
    {
    }
}
