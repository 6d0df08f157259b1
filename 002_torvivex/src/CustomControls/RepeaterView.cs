/*
 * Collection view that arranges items in a vertical grid whose column count arrives as a string.
 */
using Xamarin.Forms;

namespace torvivex.CustomControls
{
    /// <summary>
    /// A collection view that lays its items out in NoOfColumns columns.
    /// </summary>
    public class RepeaterView : CollectionView
    {
        /// <summary>
        /// The default "1" doesn't run propertyChanged, so a grid is set only once a value is set;
        /// non-integer text makes Convert.ToInt32 throw.
        /// </summary>
        public static readonly BindableProperty NoOfColumnsProperty = BindableProperty.Create(nameof(NoOfColumns), typeof(string), typeof(RepeaterView), "1",
            propertyChanged: (bindable, oldValue, newValue) => ((RepeaterView)bindable).ItemsLayout = new GridItemsLayout(System.Convert.ToInt32(newValue), ItemsLayoutOrientation.Vertical));

        public string NoOfColumns
        {
            get => (string)GetValue(NoOfColumnsProperty);
            set => SetValue(NoOfColumnsProperty, value);
        }
    }
}
