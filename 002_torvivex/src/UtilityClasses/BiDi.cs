/*
 * Attached properties that a view sets in place of its own layout properties. Each change handler
 * copies the value onto the real property and mirrors the horizontal ones when the element flows
 * right to left.
 */
using Xamarin.Forms;

namespace torvivex
{
    /// <summary>
    /// Layout values that follow the reading direction: set on a view, Margin and TranslationX are
    /// mirrored for a right-to-left layout; Height, Width and RowHeight set the requested sizes.
    /// </summary>
    public static class BiDi
    {
        /// <summary>
        /// Handlers run only when the value changes, so setting the default zero Thickness does
        /// nothing, and a later FlowDirection change does not re-mirror a value already applied.
        /// </summary>
        public static readonly BindableProperty MarginProperty = BindableProperty.CreateAttached("Margin", typeof(Thickness), typeof(BiDi), default(Thickness), propertyChanged: (b, o, n) =>
        {
            // Left and right swap: Thickness(10, 0, 20, 0) becomes (20, 0, 10, 0) on a
            // right-to-left view.
            var Value = (Thickness)n;
            ((View)b).Margin = IsRightToLeft(b) ? new Thickness(Value.Right, Value.Top, Value.Left, Value.Bottom) : Value;
        });

        /// <summary>
        /// Negated for right to left: 15 moves the view 15 units left instead of right.
        /// </summary>
        public static readonly BindableProperty TranslationXProperty = BindableProperty.CreateAttached("TranslationX", typeof(double), typeof(BiDi), 0d, propertyChanged: (b, o, n) => ((VisualElement)b).TranslationX = IsRightToLeft(b) ? -(double)n : (double)n);

        public static readonly BindableProperty TranslationYProperty = BindableProperty.CreateAttached("TranslationY", typeof(double), typeof(BiDi), 0d, propertyChanged: (b, o, n) => ((VisualElement)b).TranslationY = (double)n);

        /// <summary>
        /// The default of -1 matches the framework's unset HeightRequest and WidthRequest, so
        /// leaving these alone lets the view size itself.
        /// </summary>
        public static readonly BindableProperty HeightProperty = BindableProperty.CreateAttached("Height", typeof(double), typeof(BiDi), -1d, propertyChanged: (b, o, n) => ((VisualElement)b).HeightRequest = (double)n);

        public static readonly BindableProperty WidthProperty = BindableProperty.CreateAttached("Width", typeof(double), typeof(BiDi), -1d, propertyChanged: (b, o, n) => ((VisualElement)b).WidthRequest = (double)n);

        /// <summary>
        /// The handler casts its target to RowDefinition, so this is set only on grid row
        /// definitions; on any other object the cast throws.
        /// </summary>
        public static readonly BindableProperty RowHeightProperty = BindableProperty.CreateAttached("RowHeight", typeof(GridLength), typeof(BiDi), GridLength.Auto, propertyChanged: (b, o, n) => ((RowDefinition)b).Height = (GridLength)n);

        public static Thickness GetMargin(BindableObject ObjView) => (Thickness)ObjView.GetValue(MarginProperty);

        public static double GetHeight(BindableObject ObjView) => (double)ObjView.GetValue(HeightProperty);

        public static double GetWidth(BindableObject ObjView) => (double)ObjView.GetValue(WidthProperty);

        public static void SetHeight(VisualElement ObjView, double Value) => ObjView.SetValue(HeightProperty, Value);

        public static void SetWidth(VisualElement ObjView, double Value) => ObjView.SetValue(WidthProperty, Value);

        static bool IsRightToLeft(BindableObject ObjView)
        {
            // Reads the element's own FlowDirection value; anything that is not a VisualElement
            // counts as left to right.
            return ObjView is VisualElement Element && Element.FlowDirection == FlowDirection.RightToLeft;
        }
    }
}
