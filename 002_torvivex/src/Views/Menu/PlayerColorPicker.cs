namespace torvivex.Views.Menu
{
    /// <summary>
    /// The chat's player colour picker: a tap sets SelectedPlayerColor and raises PlayerColorCommand with it.
    /// </summary>
    public class PlayerColorPicker : ColorPickerLayout
    {
        public event PlayerColorCommandDelegate PlayerColorCommand;

        protected override void ColorPicked(string Color)
        {
            vm.SelectedPlayerColor = Color;
            PlayerColorCommand?.Invoke(vm.SelectedPlayerColor);
        }
    }
}
