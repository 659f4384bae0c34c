using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LorvoVio.Model
{
    /// <summary>
    /// Base for model objects that tell listeners when one of their properties changes.
    /// </summary>
    public abstract class PropertyChangedNotifier
    {
        public event PropertyChangedNotifierEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged, but only when it differs from the current
        /// one; returns true when it changed.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedNotifierEventArgs(propertyName));
            return true;
        }
    }

    public class PropertyChangedNotifierEventArgs : EventArgs
    {
        public string PropertyName { get; }

        public PropertyChangedNotifierEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }
    }
}
