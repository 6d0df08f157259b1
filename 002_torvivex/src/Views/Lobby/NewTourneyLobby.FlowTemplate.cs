/*
 * Builds, in code, the grid that shows one tournament entry in the lobby and binds each part to
 * properties of the object that becomes the grid's BindingContext. LoadTourneyFlowTemplate sets up
 * seven rows and four columns and places a dark box behind rows 1 to 6. It then adds the header
 * image, the name, the start time, the player count, a horizontal strip of feature icons and the
 * status text. CreateStatusIcon makes each fixed-image icon and can tie its visibility to a bound
 * flag. FindTemplateResource finds every converter by key, looking in the page's resources first
 * and then in the application's.
 */
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Views.Lobby {
    
    
    public partial class NewTourneyLobby : ContentPage, System.IDisposable {
        
        /// <summary>
        /// Returns a new grid on each call, and each child is bound by property path only. Values
        /// appear only after a BindingContext with properties such as TourName, Players, Status,
        /// IsSTT and the icon flags is set on the grid or inherited by it.
        /// </summary>
        private Grid LoadTourneyFlowTemplate() {
            var grid = new Grid {
                Padding = new Thickness(0),
                RowSpacing = 1,
                ColumnSpacing = 0
            };
            // Row 0 is empty top spacing, since no child is placed there. Rows 3, 4 and 6 share
            // the common height, and row 5 holds the icon strip.
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.TTblTopSpace });
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.TTblImageRow });
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.TTblNameRow });
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.TTblCommonRow });
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.TTblCommonRow });
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.TTblViewStatusRow });
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.TTblCommonRow });
            // Columns 0 and 3 are fixed 3-unit gutters, and the two star columns split the rest
            // evenly. For example, a 300-unit-wide grid leaves 294, so each star column gets 147
            // because ColumnSpacing is 0.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) });
            
            var background = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView {
                BackgroundColor = Color.FromHex("#131313"),
                CornerRadius = 0,
                BorderColor = Color.FromHex("#181617"),
                BorderThickness = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Row 1 with span 6 and column 1 with span 2 cover rows 1 to 6 and both star columns.
            // This leaves the top spacer and the gutters uncovered. The box is added first so the
            // children added after it draw on top.
            Grid.SetRow(background, 1);
            Grid.SetRowSpan(background, 6);
            Grid.SetColumn(background, 1);
            Grid.SetColumnSpan(background, 2);
            grid.Children.Add(background);
            
            var headerImage = new Image {
                Aspect = Aspect.Fill,
                HeightRequest = 75,
                WidthRequest = 245,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(headerImage, 1);
            Grid.SetColumn(headerImage, 1);
            Grid.SetColumnSpan(headerImage, 2);
            // The header image is stretched to fill both star columns of row 1. The bound
            // HeaderImageURL value is turned into an image source by the SetTourneyHeaderImage
            // converter.
            headerImage.SetBinding(Image.SourceProperty, new Binding("HeaderImageURL", converter: (IValueConverter)FindTemplateResource("SetTourneyHeaderImage")));
            grid.Children.Add(headerImage);
            
            var nameLabel = new Label {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = App.DefaultFontSize25,
                Margin = new Thickness(7, 0, 0, 0)
            };
            Grid.SetRow(nameLabel, 2);
            Grid.SetColumn(nameLabel, 1);
            Grid.SetColumnSpan(nameLabel, 2);
            // The text colour comes from the entry's ColorCode value through the TourneyNameColor
            // converter, not from a fixed colour.
            nameLabel.SetBinding(Label.TextColorProperty, new Binding("ColorCode", converter: (IValueConverter)FindTemplateResource("TourneyNameColor")));
            nameLabel.SetBinding(Label.TextProperty, new Binding("TourName"));
            grid.Children.Add(nameLabel);
            
            // The clock icon and the start-time label below are both bound to IsSTT through the
            // same StartTimeVisibility converter, so they show and hide together. The label's
            // 28-unit left margin leaves room for the icon in the same cell.
            var clockImage = CreateStatusIcon(AnimationCLS.Image_Clock, "IsSTT", (IValueConverter)FindTemplateResource("StartTimeVisibility"));
            clockImage.Margin = new Thickness(5, 0, -5, 0);
            Grid.SetRow(clockImage, 3);
            Grid.SetColumn(clockImage, 1);
            grid.Children.Add(clockImage);
            
            var startTimeLabel = new Label {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(28, 0, 0, 0),
                TextColor = Color.White,
                FontSize = App.DefaultFontSize12
            };
            Grid.SetRow(startTimeLabel, 3);
            Grid.SetColumn(startTimeLabel, 1);
            Grid.SetColumnSpan(startTimeLabel, 2);
            startTimeLabel.SetBinding(Label.TextProperty, new Binding("StartAndTime", converter: (IValueConverter)FindTemplateResource("UTCTimeConverter")));
            // The time text is produced from StartAndTime by the UTCTimeConverter resource.
            startTimeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSTT", converter: (IValueConverter)FindTemplateResource("StartTimeVisibility")));
            grid.Children.Add(startTimeLabel);
            
            // A null visibility path means no IsVisible binding is made, so the user icon always
            // shows.
            var userImage = CreateStatusIcon(AnimationCLS.Image_User1, null);
            userImage.Margin = new Thickness(5, 0, -5, 0);
            Grid.SetRow(userImage, 4);
            Grid.SetColumn(userImage, 1);
            grid.Children.Add(userImage);
            
            var playersLabel = new Label {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                FontSize = App.DefaultFontSize12,
                Margin = new Thickness(28, 2, 0, 0)
            };
            // Unlike the name and start-time labels, the player count is not given a column span,
            // so it stays within column 1.
            Grid.SetRow(playersLabel, 4);
            Grid.SetColumn(playersLabel, 1);
            playersLabel.SetBinding(Label.TextProperty, new Binding("Players"));
            grid.Children.Add(playersLabel);
            
            var iconsLayout = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 0, 0, 2),
                Spacing = 3,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetRow(iconsLayout, 5);
            Grid.SetColumn(iconsLayout, 1);
            
            // The icon strip sits in row 5, column 1. Icons appear left to right in the order they
            // are added to iconsLayout.
            var sngImage = new Image {
                WidthRequest = AnimationCLS.GameTypeIconWidth,
                HeightRequest = AnimationCLS.GameTypeIconHeight,
                VerticalOptions = LayoutOptions.Center
            };
            // The "." path with an explicit source binds to the fixed image itself, so this source
            // does not depend on the BindingContext.
            sngImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Image_SNG));
            // This visibility uses the raw IsSTT value, while the clock icon passes IsSTT through
            // the StartTimeVisibility converter.
            sngImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSTT"));
            iconsLayout.Children.Add(sngImage);
            
            var gameTypeImage = new Image {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = AnimationCLS.GameTypeIconWidth,
                HeightRequest = AnimationCLS.GameTypeIconHeight
            };
            // ShowGameType must itself supply something usable as an image source, because no
            // converter is given.
            gameTypeImage.SetBinding(Image.SourceProperty, new Binding("ShowGameType"));
            iconsLayout.Children.Add(gameTypeImage);
            
            // ReBuys and AddOns go through the AssignRImage converter to become visibility values.
            // The later flags bind straight to IsVisible, so those properties need to yield
            // booleans.
            iconsLayout.Children.Add(CreateStatusIcon(AnimationCLS.Image_TourneyR, "ReBuys", (IValueConverter)FindTemplateResource("AssignRImage")));
            iconsLayout.Children.Add(CreateStatusIcon(AnimationCLS.Image_TourneyA, "AddOns", (IValueConverter)FindTemplateResource("AssignRImage")));
            iconsLayout.Children.Add(CreateStatusIcon(AnimationCLS.Image_Fast, "IsFast"));
            iconsLayout.Children.Add(CreateStatusIcon(AnimationCLS.Image_Turbo, "IsTourbo"));
            iconsLayout.Children.Add(CreateStatusIcon(AnimationCLS.Image_Private, "IsPassword"));
            iconsLayout.Children.Add(CreateStatusIcon(AnimationCLS.Image_Reentry, "IsReEntry"));
            iconsLayout.Children.Add(CreateStatusIcon(AnimationCLS.Image_LateReg, "IsLateReg"));
            iconsLayout.Children.Add(CreateStatusIcon(AnimationCLS.Image_Bounty, "IsBounty"));
            iconsLayout.Children.Add(CreateStatusIcon(AnimationCLS.Image_DoubleUp, "IsDoubleUp"));
            grid.Children.Add(iconsLayout);
            
            var statusLabel = new Label {
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = App.DefaultFontSize14,
                Margin = new Thickness(7, -5, 0, 5)
            };
            Grid.SetRow(statusLabel, 6);
            Grid.SetColumn(statusLabel, 1);
            Grid.SetColumnSpan(statusLabel, 2);
            statusLabel.SetBinding(Label.TextProperty, new Binding("Status"));
            grid.Children.Add(statusLabel);
            
            return grid;
        }
        
        /// <summary>
        /// The width and height come from the shared status-image sizes. When visibilityConverter
        /// is null, the bound value goes to IsVisible unconverted.
        /// </summary>
        private Image CreateStatusIcon(ImageSource icon, string visibilityPath, IValueConverter visibilityConverter = null) {
            var image = new Image {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AnimationCLS.GameStatusImageWidth,
                HeightRequest = AnimationCLS.GameStatusImageHeight
            };
            image.SetBinding(Image.SourceProperty, new Binding(".", source: icon));
            // Skipping the binding when visibilityPath is null keeps IsVisible at its default of
            // true.
            if (visibilityPath != null) {
                image.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath, converter: visibilityConverter));
            }
            return image;
        }
        
        /// <summary>
        /// A key found in the page's own Resources wins over an application resource with the same
        /// key. Callers cast the result to IValueConverter, which throws if the stored object is
        /// not a converter.
        /// </summary>
        private object FindTemplateResource(string key) {
            object value;
            // The null check covers a page that has no resource dictionary of its own.
            if (Resources != null && Resources.TryGetValue(key, out value)) {
                return value;
            }
            // This indexer throws when the key is absent from the application resources as well,
            // so a missing key fails while the template is being built.
            return Application.Current.Resources[key];
        }
    }
}
