/*
 * A progress bar driven by two bindable numbers instead of a fraction. Whenever MaxValue or
 * ProgressValue changes, UpdateProgress sets Progress to their ratio.
 */
using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// Progress bar filled to ProgressValue out of MaxValue, e.g. seated players out of seats.
    /// </summary>
    public class NativeProgressbar : ProgressBar
    {
        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(nameof(MaxValue), typeof(double), typeof(NativeProgressbar), 0d, propertyChanged: (b, o, n) => ((NativeProgressbar)b).UpdateProgress());
        public static readonly BindableProperty ProgressValueProperty = BindableProperty.Create(nameof(ProgressValue), typeof(double), typeof(NativeProgressbar), 0d, propertyChanged: (b, o, n) => ((NativeProgressbar)b).UpdateProgress());

        public double MaxValue { get => (double)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public double ProgressValue { get => (double)GetValue(ProgressValueProperty); set => SetValue(ProgressValueProperty, value); }

        void UpdateProgress()
        {
            // For example, 3 of 6 seats gives 0.5. A MaxValue of 0 or below shows an empty bar
            // instead of dividing by it.
            Progress = MaxValue > 0 ? ProgressValue / MaxValue : 0;
        }
    }
}
