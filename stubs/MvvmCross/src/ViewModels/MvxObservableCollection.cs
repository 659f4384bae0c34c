// Stand-in for MvvmCross, written from the project's callers.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MvvmCross.ViewModels
{
    public class MvxObservableCollection<T> : ObservableCollection<T>
    {
        public MvxObservableCollection()
        {
        }

        public MvxObservableCollection(IEnumerable<T> items) : base(items)
        {
        }
    }
}
