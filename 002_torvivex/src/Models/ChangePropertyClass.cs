using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace torvivex.Models
{
    /// <summary>
    /// Base of the view models and bindable models: SetProperty stores a new value and raises
    /// PropertyChanged only when the value differs.
    /// </summary>
    public class ChangePropertyClass : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
