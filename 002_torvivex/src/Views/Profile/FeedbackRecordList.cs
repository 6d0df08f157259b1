/*
 * Shows the feedback the player has sent, in a popup list. The ListView is bound to the view
 * model's FeedbackRecords collection when the page is built. OnAppearing asks the view model to
 * load the records, then shows the "No feedback" label when the collection is empty.
 * CreateRecordCell builds each row, binding labels to a record's date, status and message, and to
 * its type through FeedbackTypeConverter. A failed load is only logged.
 */
using System;
using Rg.Plugins.Popup.Pages;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Profile;
using Xamarin.Forms;

namespace torvivex.Views.Profile
{
    /// <summary>
    /// The feedback the player has sent, loaded from the server when the popup appears: date, Bug
    /// or Suggestion, the text and its status.
    /// </summary>
    public class FeedbackRecordList : PopupPage
    {
        /// <summary>
        /// The list keeps the collection object it read at construction, so loading must fill that
        /// same collection; assigning a new collection to the property would not reach the list.
        /// </summary>
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();
        readonly ListView FeedbackList;
        readonly Label LblNoRecord = TablePopupLayout.NewLabel("No feedback sent yet.", 14);

        public FeedbackRecordList()
        {
            // A tap on the dimmed background does not close the popup; the panel's close button
            // does.
            CloseWhenBackgroundIsClicked = false;
            // An alpha of 153 out of 255 gives an overlay about 60% opaque.
            BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            // Rows vary in height because messages differ in length, and rows can't be selected
            // because they lead nowhere.
            FeedbackList = new ListView
            {
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.None,
                ItemsSource = vm.FeedbackRecords,
                ItemTemplate = new DataTemplate(CreateRecordCell),
                HeightRequest = 300,
                WidthRequest = 500
            };
            // The label stays hidden until a load finishes, so it doesn't show before the records
            // arrive.
            LblNoRecord.IsVisible = false;
            Content = TablePopupLayout.NewPanel(TablePopupLayout.NewLabel("Feedback Records", 20), FeedbackList, LblNoRecord, TablePopupLayout.NewCloseButton(this));
        }

        /// <summary>
        /// In an async void method an exception can't reach a caller, so the load is wrapped in
        /// try/catch here.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                await vm.GetFeedBackRecords();
                // This runs on each appearance, after the load. If the load throws, the label
                // keeps its earlier state, which is hidden the first time.
                LblNoRecord.IsVisible = vm.FeedbackRecords.Count == 0;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error FeedbackRecordList-OnAppearing " + ex.Message);
            }
        }

        /// <summary>
        /// The DataTemplate calls this once per cell it creates. The bindings resolve by property
        /// name against the row's BindingContext, a FeedbackRecord.
        /// </summary>
        static Cell CreateRecordCell()
        {
            Label LblDate = TablePopupLayout.NewLabel(null, 12);
            LblDate.SetBinding(Label.TextProperty, nameof(FeedbackRecord.FeedbackDate));
            Label LblType = TablePopupLayout.NewLabel(null, 12);
            LblType.SetBinding(Label.TextProperty, new Binding(nameof(FeedbackRecord.FeedbackType), converter: new FeedbackTypeConverter()));
            Label LblStatus = TablePopupLayout.NewLabel(null, 12);
            LblStatus.SetBinding(Label.TextProperty, nameof(FeedbackRecord.Status));
            Label LblMessage = TablePopupLayout.NewLabel(null, 13);
            LblMessage.HorizontalTextAlignment = TextAlignment.Start;
            LblMessage.SetBinding(Label.TextProperty, nameof(FeedbackRecord.Message));
            var Header = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 15, Children = { LblDate, LblType, LblStatus } };
            // The date, type and status share one line, with the message below it, and 5 units of
            // padding above and below each row.
            return new ViewCell { View = new StackLayout { Padding = new Thickness(0, 5), Spacing = 2, Children = { Header, LblMessage } } };
        }

        /// <summary>"B" reads Bug and "S" Suggestion.</summary>
        class FeedbackTypeConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The match is exact and case-sensitive: "S" gives "Suggestion" and "B" gives
                // "Bug", while "s", null or any other value passes through unchanged.
                return (value as string) == "S" ? "Suggestion" : (value as string) == "B" ? "Bug" : value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The binding is one-way, so converting back is not supported.
                throw new NotSupportedException();
            }
        }
    }
}
