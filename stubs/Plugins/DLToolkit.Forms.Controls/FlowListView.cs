// Stand-in for the DLToolkit.Forms.Controls FlowListView plug-in (not served by NuGet here): a list
// that shows FlowItemsSource in rows of FlowColumnCount columns, each item drawn by
// FlowColumnTemplate, and raises FlowItemTapped when an item is tapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty = BindableProperty.Create(nameof(FlowItemsSource), typeof(IEnumerable), typeof(FlowListView), null, propertyChanged: (b, o, n) => ((FlowListView)b).BuildRows());

        public static readonly BindableProperty FlowColumnCountProperty = BindableProperty.Create(nameof(FlowColumnCount), typeof(int), typeof(FlowListView), 1, propertyChanged: (b, o, n) => ((FlowListView)b).BuildRows());

        public static readonly BindableProperty FlowColumnTemplateProperty = BindableProperty.Create(nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView));

        public event EventHandler<ItemTappedEventArgs> FlowItemTapped;

        public IEnumerable FlowItemsSource
        {
            get => (IEnumerable)GetValue(FlowItemsSourceProperty);
            set => SetValue(FlowItemsSourceProperty, value);
        }

        public int FlowColumnCount
        {
            get => (int)GetValue(FlowColumnCountProperty);
            set => SetValue(FlowColumnCountProperty, value);
        }

        public DataTemplate FlowColumnTemplate
        {
            get => (DataTemplate)GetValue(FlowColumnTemplateProperty);
            set => SetValue(FlowColumnTemplateProperty, value);
        }

        void BuildRows()
        {
            // Items are copied once here, and rows are rebuilt only when FlowItemsSource or
            // FlowColumnCount is set again. The plug-in follows an INotifyCollectionChanged
            // source, but in this stub, adding to or removing from the same collection leaves the
            // rows as they were.
            List<object> items = FlowItemsSource?.Cast<object>().ToList() ?? new List<object>();
            int columns = Math.Max(1, FlowColumnCount);
            ItemTemplate = new DataTemplate(() => new FlowRowCell(this));
            ItemsSource = Enumerable.Range(0, (items.Count + columns - 1) / columns)
                .Select(row => items.Skip(row * columns).Take(columns).ToList())
                .ToList();
        }

        /// <summary>
        /// One row: a grid with a column for each item, each item's view made from FlowColumnTemplate.
        /// </summary>
        class FlowRowCell : ViewCell
        {
            readonly FlowListView owner;

            public FlowRowCell(FlowListView owner)
            {
                this.owner = owner;
            }

            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();
                var grid = new Grid { ColumnSpacing = 0 };
                for (int column = 0; column < Math.Max(1, owner.FlowColumnCount); column++)
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                if (BindingContext is List<object> row)
                {
                    for (int column = 0; column < row.Count; column++)
                    {
                        object item = row[column];
                        var view = (View)owner.FlowColumnTemplate.CreateContent();
                        view.BindingContext = item;
                        var tap = new TapGestureRecognizer();
                        tap.Tapped += (s, e) => owner.FlowItemTapped?.Invoke(owner, new ItemTappedEventArgs(row, item));
                        view.GestureRecognizers.Add(tap);
                        Grid.SetColumn(view, column);
                        grid.Children.Add(view);
                    }
                }
                View = grid;
            }
        }
    }
}
