using torvivex.UtilityClasses;

namespace torvivex.Services
{
    /// <summary>
    /// What a view needs for a web call: the loading overlay shown while it runs, and the APIs.
    /// </summary>
    public class ApiConnection
    {
        public ProfileApi profileApi { get; } = new ProfileApi();

        public async void ShowLoading()
        {
            await ModCommon.ShowGamePageLoading();
        }

        public async void CloseLoading()
        {
            await ModCommon.ClosePopupPage();
        }
    }
}
