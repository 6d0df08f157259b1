namespace torvivex.Views.Menu
{
    /// <summary>
    /// The chat's winning-text colour picker: a tap sets SelectedWinningTextColor and raises WinningTextColorCommand with it.
    /// </summary>
    public class WinningTextColorPicker : ColorPickerLayout
    {
        public event WinningTextColorCommandDelegate WinningTextColorCommand;

        protected override void ColorPicked(string Color)
        {
            vm.SelectedWinningTextColor = Color;
            WinningTextColorCommand?.Invoke(vm.SelectedWinningTextColor);
        }
    }
}
