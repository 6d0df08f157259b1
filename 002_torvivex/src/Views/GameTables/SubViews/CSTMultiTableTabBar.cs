/*
 * A three-column grid holds the menu and close icons at fixed width, with a horizontally scrolling
 * tab strip between them, so extra tabs scroll instead of squeezing the buttons. The tabs are
 * rebuilt as a whole from App.PlayerCardsList once at construction and again on each
 * ChangeTopHeader message sent by App. Each tab is bound to its own PlayerCards object, so changes
 * to that object's bound properties show without a rebuild. The three events hold no logic of
 * their own here; the owner decides what menu, close and tab taps do.
 */
using System;
using System.Linq;
using torvivex.Models;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    /// <summary>
    /// Top bar of a table: the menu button, one tab per open table (App.PlayerCardsList) and the
    /// close button. The tabs are rebuilt on "ChangeTopHeader", which the table sends after adding
    /// or removing its tab; a tapped tab raises TabCardCommand with its table id.
    /// </summary>
    public class CSTMultiTableTabBar : ContentView
    {
        public event Action OpenMenuBtnClicked;
        public event MultiTabBarClose CloseBtnClicked;
        public event TabCardCommandDelegate TabCardCommand;

        readonly StackLayout TabsLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 4 };

        public CSTMultiTableTabBar()
        {
            var MenuIcon = new Image { Source = "icon_menu.png", WidthRequest = 40, HeightRequest = 40, VerticalOptions = LayoutOptions.Center };
            var MenuTap = new TapGestureRecognizer();
            MenuTap.Tapped += (s, e) => OpenMenuBtnClicked?.Invoke();
            MenuIcon.GestureRecognizers.Add(MenuTap);

            var CloseIcon = new Image { Source = "IconCross_TableTab.png", WidthRequest = 40, HeightRequest = 40, VerticalOptions = LayoutOptions.Center };
            var CloseTap = new TapGestureRecognizer();
            CloseTap.Tapped += (s, e) => CloseBtnClicked?.Invoke();
            CloseIcon.GestureRecognizers.Add(CloseTap);

            var BarGrid = new Grid
            {
                ColumnSpacing = 4,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            BarGrid.Children.Add(MenuIcon, 0, 0);
            BarGrid.Children.Add(new ScrollView { Orientation = ScrollOrientation.Horizontal, Content = TabsLayout }, 1, 0);
            BarGrid.Children.Add(CloseIcon, 2, 0);
            Content = BarGrid;

            // Only messages whose sender is an App are received. The direct RefreshTabs call fills
            // the bar from the current list without waiting for the first message.
            MessagingCenter.Subscribe<App>(this, "ChangeTopHeader", (s) => RefreshTabs());
            RefreshTabs();
        }

        /// <summary>
        /// Rebuilds the tabs from App.PlayerCardsList: each shows its highlight image, game type
        /// icon and table id, bound to the PlayerCards so highlight changes show at once.
        /// </summary>
        void RefreshTabs()
        {
            try
            {
                // Clearing first makes each refresh a full replacement: a table gone from the list
                // loses its tab, and no tab is added twice.
                TabsLayout.Children.Clear();
                // The loop iterates a copy, so a change to App.PlayerCardsList during the loop
                // does not break the enumeration.
                foreach (PlayerCards ObjCard in App.PlayerCardsList.ToList())
                {
                    var HighLightImage = new Image { Aspect = Aspect.Fill };
                    // These bindings give only a property name. They resolve against the tab
                    // Grid's BindingContext, which the children inherit because they set none of
                    // their own.
                    HighLightImage.SetBinding(Image.SourceProperty, nameof(PlayerCards.HighLightCard));
                    var GameTypeIcon = new Image { WidthRequest = 30, HeightRequest = 30, VerticalOptions = LayoutOptions.Center };
                    GameTypeIcon.SetBinding(Image.SourceProperty, nameof(PlayerCards.GameTypeLabel1));
                    var TableIdLabel = new Label { TextColor = Color.White, VerticalOptions = LayoutOptions.Center };
                    TableIdLabel.SetBinding(Label.TextProperty, nameof(PlayerCards.TableID));

                    var Tab = new Grid
                    {
                        BindingContext = ObjCard,
                        Padding = new Thickness(6, 2),
                        Children =
                        {
                            HighLightImage,
                            new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 4, Children = { GameTypeIcon, TableIdLabel } }
                        }
                    };
                    var TabTap = new TapGestureRecognizer();
                    // Each tab's lambda captures that iteration's ObjCard and reads TableID when
                    // tapped, so each tab reports its own table's current id.
                    TabTap.Tapped += (s, e) => TabCardCommand?.Invoke(ObjCard.TableID);
                    Tab.GestureRecognizers.Add(TabTap);
                    TabsLayout.Children.Add(Tab);
                }
            }
            catch (Exception ex)
            {
                // If an exception is raised, the tabs added before it stay in the strip and the
                // remaining ones are missing until the next refresh.
                ModCommon.TraceLog("Error CSTMultiTableTabBar RefreshTabs " + ex.Message);
            }
        }
    }
}
