// Stands in for the XamForms.Enhanced.Calendar plug-in (XamForms.Controls, not served by NuGet
// here): a month of date buttons under a title with month arrows; a date tapped is selected and
// raises DateClicked.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace XamForms.Controls
{
    /// <summary>The date a calendar reports.</summary>
    public class DateTimeEventArgs : EventArgs
    {
        public DateTime DateTime { get; set; }
    }

    /// <summary>
    /// Shows the month of StartDate. With DisableDatesLimitToMaxMinRange, dates before MinDate or
    /// after MaxDate are disabled and take no tap.
    /// </summary>
    public class Calendar : ContentView
    {
        static BindableProperty Create<T>(string name, T defaultValue) =>
            BindableProperty.Create(name, typeof(T), typeof(Calendar), defaultValue, propertyChanged: (b, o, n) => ((Calendar)b).Build());

        public static readonly BindableProperty StartDateProperty = Create(nameof(StartDate), DateTime.Today);
        public static readonly BindableProperty SelectedDateProperty = Create<DateTime?>(nameof(SelectedDate), null);
        public static readonly BindableProperty MinDateProperty = Create<DateTime?>(nameof(MinDate), null);
        public static readonly BindableProperty MaxDateProperty = Create<DateTime?>(nameof(MaxDate), null);
        public static readonly BindableProperty DisableDatesLimitToMaxMinRangeProperty = Create(nameof(DisableDatesLimitToMaxMinRange), false);
        public static readonly BindableProperty BorderWidthProperty = Create("BorderWidth", 1);
        public static readonly BindableProperty BorderColorProperty = Create("BorderColor", Color.Gray);
        public static readonly BindableProperty DatesBackgroundColorProperty = Create("DatesBackgroundColor", Color.White);
        public static readonly BindableProperty DatesTextColorProperty = Create("DatesTextColor", Color.Black);
        public static readonly BindableProperty DatesFontSizeProperty = Create("DatesFontSize", 14d);
        public static readonly BindableProperty DatesBackgroundColorOutsideMonthProperty = Create("DatesBackgroundColorOutsideMonth", Color.White);
        public static readonly BindableProperty DatesTextColorOutsideMonthProperty = Create("DatesTextColorOutsideMonth", Color.Gray);
        public static readonly BindableProperty WeekdaysTextColorProperty = Create("WeekdaysTextColor", Color.Black);
        public static readonly BindableProperty WeekdaysBackgroundColorProperty = Create("WeekdaysBackgroundColor", Color.Transparent);
        public static readonly BindableProperty WeekdaysFontSizeProperty = Create("WeekdaysFontSize", 14d);
        public static readonly BindableProperty TitleLabelTextColorProperty = Create("TitleLabelTextColor", Color.Black);
        public static readonly BindableProperty TitleLabelFontSizeProperty = Create("TitleLabelFontSize", 16d);
        public static readonly BindableProperty TitleLeftArrowTextColorProperty = Create("TitleLeftArrowTextColor", Color.Blue);
        public static readonly BindableProperty TitleRightArrowTextColorProperty = Create("TitleRightArrowTextColor", Color.Blue);
        public static readonly BindableProperty SelectedFontSizeProperty = Create("SelectedFontSize", 14d);
        public static readonly BindableProperty SelectedBorderWidthProperty = Create("SelectedBorderWidth", 2);
        public static readonly BindableProperty SelectedBorderColorProperty = Create("SelectedBorderColor", Color.Blue);
        public static readonly BindableProperty SelectedTextColorProperty = Create("SelectedTextColor", Color.Black);
        public static readonly BindableProperty DisabledBackgroundColorProperty = Create("DisabledBackgroundColor", Color.Transparent);
        public static readonly BindableProperty DisabledBorderWidthProperty = Create("DisabledBorderWidth", 0);
        public static readonly BindableProperty DisabledBorderColorProperty = Create("DisabledBorderColor", Color.Transparent);
        public static readonly BindableProperty DisabledFontSizeProperty = Create("DisabledFontSize", 14d);
        public static readonly BindableProperty DisabledTextColorProperty = Create("DisabledTextColor", Color.Gray);

        public event EventHandler<DateTimeEventArgs> DateClicked;

        /// <summary>A day of the month shown, which month is shown.</summary>
        public DateTime StartDate { get => (DateTime)GetValue(StartDateProperty); set => SetValue(StartDateProperty, value); }
        public DateTime? SelectedDate { get => (DateTime?)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
        public DateTime? MinDate { get => (DateTime?)GetValue(MinDateProperty); set => SetValue(MinDateProperty, value); }
        public DateTime? MaxDate { get => (DateTime?)GetValue(MaxDateProperty); set => SetValue(MaxDateProperty, value); }
        public bool DisableDatesLimitToMaxMinRange { get => (bool)GetValue(DisableDatesLimitToMaxMinRangeProperty); set => SetValue(DisableDatesLimitToMaxMinRangeProperty, value); }

        public Calendar()
        {
            Build();
        }

        T Get<T>(BindableProperty property) => (T)GetValue(property);

        void Build()
        {
            var month = new DateTime(StartDate.Year, StartDate.Month, 1);
            var grid = new Grid { RowSpacing = 1, ColumnSpacing = 1, BackgroundColor = Get<Color>(BorderColorProperty) };

            var left = new Button { Text = "❰", TextColor = Get<Color>(TitleLeftArrowTextColorProperty), BackgroundColor = Color.Transparent };
            left.Clicked += (s, e) => StartDate = month.AddMonths(-1);
            var right = new Button { Text = "❱", TextColor = Get<Color>(TitleRightArrowTextColorProperty), BackgroundColor = Color.Transparent };
            right.Clicked += (s, e) => StartDate = month.AddMonths(1);
            var title = new Label
            {
                Text = month.ToString("MMMM yyyy", CultureInfo.InvariantCulture),
                TextColor = Get<Color>(TitleLabelTextColorProperty),
                FontSize = Get<double>(TitleLabelFontSizeProperty),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            grid.Children.Add(left, 0, 0);
            grid.Children.Add(title, 1, 6, 0, 1);
            grid.Children.Add(right, 6, 0);

            for (int day = 0; day < 7; day++)
            {
                grid.Children.Add(new Label
                {
                    Text = CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedDayNames[day],
                    TextColor = Get<Color>(WeekdaysTextColorProperty),
                    BackgroundColor = Get<Color>(WeekdaysBackgroundColorProperty),
                    FontSize = Get<double>(WeekdaysFontSizeProperty),
                    HorizontalTextAlignment = TextAlignment.Center
                }, day, 1);
            }

            // Counting the offset from DayOfWeek always puts Sunday in the first column. The
            // library's StartDay property, which chooses the first day of the week, does not exist
            // in this stub.
            int offset = (int)month.DayOfWeek;
            // Only the month's own days get buttons, so DatesBackgroundColorOutsideMonth and
            // DatesTextColorOutsideMonth are never read. The library also fills the first and last
            // weeks with dates from the neighbouring months.
            for (DateTime date = month; date.Month == month.Month; date = date.AddDays(1))
            {
                int cell = offset + date.Day - 1;
                bool enabled = !DisableDatesLimitToMaxMinRange || ((MinDate == null || date >= MinDate.Value.Date) && (MaxDate == null || date <= MaxDate.Value.Date));
                bool selected = SelectedDate?.Date == date;
                var button = new Button
                {
                    Text = date.Day.ToString(CultureInfo.InvariantCulture),
                    IsEnabled = enabled,
                    BackgroundColor = enabled ? Get<Color>(DatesBackgroundColorProperty) : Get<Color>(DisabledBackgroundColorProperty),
                    TextColor = !enabled ? Get<Color>(DisabledTextColorProperty) : selected ? Get<Color>(SelectedTextColorProperty) : Get<Color>(DatesTextColorProperty),
                    FontSize = !enabled ? Get<double>(DisabledFontSizeProperty) : selected ? Get<double>(SelectedFontSizeProperty) : Get<double>(DatesFontSizeProperty),
                    BorderWidth = !enabled ? Get<int>(DisabledBorderWidthProperty) : selected ? Get<int>(SelectedBorderWidthProperty) : Get<int>(BorderWidthProperty),
                    BorderColor = !enabled ? Get<Color>(DisabledBorderColorProperty) : selected ? Get<Color>(SelectedBorderColorProperty) : Get<Color>(BorderColorProperty)
                };
                DateTime picked = date;
                button.Clicked += (s, e) =>
                {
                    SelectedDate = picked;
                    DateClicked?.Invoke(this, new DateTimeEventArgs { DateTime = picked });
                };
                grid.Children.Add(button, cell % 7, 2 + cell / 7);
            }
            Content = grid;
        }
    }
}
