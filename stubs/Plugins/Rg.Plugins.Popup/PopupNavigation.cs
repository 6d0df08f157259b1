// Stand-in for the Rg.Plugins.Popup plug-in (not served by NuGet here): the popup stack over the
// application's pages. A pushed page joins the main page (so its Navigation is the main page's), appears,
// and disappears when removed.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    using Rg.Plugins.Popup.Contracts;

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImpl();

        class PopupNavigationImpl : IPopupNavigation
        {
            readonly List<PopupPage> Stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack
            {
                get { lock (Stack) return Stack.ToList(); }
            }

            public Task PushAsync(PopupPage page, bool animate = true)
            {
                lock (Stack) Stack.Add(page);
                page.Parent = Application.Current.MainPage;
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task PopAsync(bool animate = true)
            {
                PopupPage Top;
                lock (Stack) Top = Stack.LastOrDefault();
                return Top == null ? throw new System.IndexOutOfRangeException("No Page in PopupStack") : RemovePageAsync(Top, animate);
            }

            public async Task PopAllAsync(bool animate = true)
            {
                foreach (PopupPage page in PopupStack.Reverse())
                    await RemovePageAsync(page, animate);
            }

            public Task RemovePageAsync(PopupPage page, bool animate = true)
            {
                bool Removed;
                lock (Stack) Removed = Stack.Remove(page);
                if (!Removed)
                    throw new System.InvalidOperationException("The page has not been pushed yet or has been removed already");
                page.SendDisappearing();
                // Rg lets go of the page only after its closing animation, so work the page posted
                // to the main thread before closing still finds its Navigation.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (!PopupStack.Contains(page))
                        page.Parent = null;
                });
                return Task.CompletedTask;
            }
        }
    }
}
