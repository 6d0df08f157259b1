using System;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Views.Cashier
{
    /// <summary>
    /// The control templates of the cashier's pages, kept in the App's resources:
    /// NavigationBarTemplateCashier (the web cashier) and NavigationBarPaymentGateway (the gateway page).
    /// </summary>
    public static class CashierNavigationBars
    {
        /// <summary>
        /// Back, then one button per tab of the cashier, each opening CashierHomePage on it, over the
        /// page's content.
        /// </summary>
        public static View CreateCashierBar()
        {
            var ObjBar = CreateBar("Cashier", async s =>
            {
                try
                {
                    await PageOf(s).Navigation.PopAsync();
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error NavigationBarTemplateCashier-Back " + ex.Message);
                }
            });
            var ObjTabs = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End };
            foreach (string TabName in CashierHomePage.TabNames)
            {
                var BtnTab = new Button { Text = TabName, FontSize = App.DefaultFontSize12, TextColor = Color.White, BackgroundColor = Color.FromHex("#2D2D2D") };
                BtnTab.Clicked += async (s, e) =>
                {
                    try
                    {
                        await PageOf((Element)s).Navigation.PushModalAsync(new CashierHomePage(TabName));
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error NavigationBarTemplateCashier-Tab " + ex.Message);
                    }
                };
                ObjTabs.Children.Add(BtnTab);
            }
            ObjBar.Children.Add(ObjTabs, 2, 0);
            return App.WithContent(ObjBar);
        }

        /// <summary>
        /// The header of the payment, whose Back is the page's own back key (it asks whether to
        /// cancel the payment).
        /// </summary>
        public static View CreatePaymentGatewayBar()
        {
            return App.WithContent(CreateBar("Payment", s => PageOf(s).SendBackButtonPressed()));
        }

        /// <summary>
        /// A back image and the page's title; the tournament details page has the same header.
        /// </summary>
        public static Grid CreateBar(string Title, Action<Element> OnBack)
        {
            var imgBack = new Image { Source = "LblBack", WidthRequest = 40, HeightRequest = 40 };
            var ObjBackTap = new TapGestureRecognizer();
            ObjBackTap.Tapped += (s, e) => OnBack((Element)s);
            imgBack.GestureRecognizers.Add(ObjBackTap);
            return App.NewNavigationBar(imgBack, new Label { Text = Title, TextColor = Color.White, FontSize = App.DefaultFontSize18, VerticalOptions = LayoutOptions.Center });
        }

        static Page PageOf(Element ObjElement)
        {
            while (ObjElement != null && !(ObjElement is Page))
                ObjElement = ObjElement.Parent;
            return (Page)ObjElement;
        }
    }
}
