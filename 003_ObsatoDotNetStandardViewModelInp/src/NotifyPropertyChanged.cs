using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obsato.DotNetStandard.ViewModel
{
	/// <summary>
	/// Property-change base of the form and input view models: SetField stores a changed value and
	/// raises PropertyChanged for it.
	/// </summary>
	public class NotifyPropertyChanged : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Stores the value and notifies when it differs from the field. Returns whether it changed.
		/// </summary>
		protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}

			field = value;
			RaisePropertyChanged(propertyName);
			return true;
		}

		protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
