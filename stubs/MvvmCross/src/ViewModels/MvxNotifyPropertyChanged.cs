// Stand-in for MvvmCross, written from the project's callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Base of the objects that views bind to.
    /// </summary>
    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises <see cref="PropertyChanged"/> when it differs from the
        /// stored one; returns whether it did.
        /// </summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }
            storage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }

        /// <summary>
        /// Raises <see cref="PropertyChanged"/> for the property.
        /// </summary>
        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(whichProperty));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Raises <see cref="PropertyChanged"/> with an empty name, which stands for every property.
        /// </summary>
        public Task RaiseAllPropertiesChanged()
        {
            return RaisePropertyChanged(string.Empty);
        }
    }
}
